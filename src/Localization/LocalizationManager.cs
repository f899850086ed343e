using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

namespace Localization
{
	/// <summary>
	/// Holds the translations of the chosen language, read from Resources/Localization/&lt;language&gt;
	/// (a LocalizationData table). The choice is saved in PlayerPrefs and defaults to English.
	/// </summary>
	public class LocalizationManager : Singleton<LocalizationManager>
	{
		public event Action OnLanguageSettingChangeEvent;

		Dictionary<string, string> table;

		public string language
		{
			get { return PlayerPrefs.GetString("language", "en"); }
			set
			{
				PlayerPrefs.SetString("language", value);
				Load();
				if (OnLanguageSettingChangeEvent != null)
					OnLanguageSettingChangeEvent();
			}
		}

		protected override void Awake()
		{
			base.Awake();
			Load();
		}

		void Load()
		{
			table = new Dictionary<string, string>();
			TextAsset asset = Resources.Load<TextAsset>("Localization/" + language);
			if (asset == null)
				return;
			foreach (LocalizationItem item in JsonMapper.ToObject<LocalizationData>(asset.text).items)
				table[item.key] = item.value;
		}

		public bool GetIsReady()
		{
			return table != null;
		}

		/// <summary>
		/// "{0}" and "{1}" in the translation take the replace values. A missing key gives an empty
		/// string.
		/// </summary>
		public string GetLocalizedValue(string key, object replaceValue = null, object replaceValue2 = null)
		{
			string value;
			if (key == null || table == null || !table.TryGetValue(key, out value))
				return string.Empty;
			if (replaceValue != null)
				value = value.Replace("{0}", replaceValue.ToString());
			if (replaceValue2 != null)
				value = value.Replace("{1}", replaceValue2.ToString());
			return value;
		}
	}
}
