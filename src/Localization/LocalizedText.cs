/*
 * Sets the text of a Text and/or TextMesh on the same GameObject to the manager's localized value
 * for key with two replacement values, first once the manager is ready and again on each
 * language-change event while enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace Localization
{
	/// <summary>
	/// This script should be attached to all gameObjects which has text that you want to localize.
	/// It will automatically replace the text with proper translation.
	/// </summary>
	public class LocalizedText : MonoBehaviour 
	{
        public string key;
        public string replaceValue;
        public string replaceValue2;
        public bool reloadOnEnable;
		
		private Text text;
		private TextMesh textMesh;
		
		void OnEnable()
		{
			LocalizationManager.Instance.OnLanguageSettingChangeEvent += OnLanguageChange;
			// OnEnable runs before Start, so on first enable both components are still unassigned
			// and nothing is written; Start does the first fill.
			if(reloadOnEnable == true)
			{
				OnLanguageChange();
			}
		}
		void OnDisable()
		{
			LocalizationManager.Instance.OnLanguageSettingChangeEvent -= OnLanguageChange;
		}

		IEnumerator Start()
		{
			text = GetComponent<Text>();
			textMesh = GetComponent<TextMesh>();

			while(!LocalizationManager.Instance.GetIsReady())
				yield return null;

			ChangeText(key, replaceValue, replaceValue2);
		}

		public void OnLanguageChange()
		{
            ChangeText(key, replaceValue, replaceValue2);
        }

        private void ChangeText(string key, string replaceValue, string replaceValue2)
        {
			string value = LocalizationManager.Instance.GetLocalizedValue(key, replaceValue, replaceValue2);
			// A null or empty lookup leaves the current text unchanged.
			if (text != null && string.IsNullOrEmpty(value) == false)
				text.text = value;

			if (textMesh != null && string.IsNullOrEmpty(value) == false)
				textMesh.text = value;
		}
	}
}
