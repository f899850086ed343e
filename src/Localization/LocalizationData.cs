using System;

namespace Localization
{
	/// <summary>
	/// Localization item. Used for serialization. Should not be used directly
	/// </summary>
	[Serializable]
	public class LocalizationItem 
	{		
		/// <summary>
		/// Lookup key passed to LocalizationManager.
		/// </summary>
		public string key;
		public string value;
	}
	
	/// <summary>
	/// Localization data. Used for serialization. Should not be used directly 
	/// </summary>
	[Serializable]
	public class LocalizationData 
	{
		/// <summary>
		/// Whole table as read in one piece.
		/// </summary>
		public LocalizationItem[] items;
	}
}
