/*
 * Checks LocalizedText on UI Text: a known key shows its translation with the replace value filled
 * in and follows language changes, while an unknown key leaves the placeholder "keep".
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class LocalizationTests : EngineTest
    {
        static Text Label(string key, string replace = null)
        {
            Text text = Make<Text>(key);
            text.text = "keep";
            var localized = text.gameObject.AddComponent<LocalizedText>();
            localized.key = key;
            localized.replaceValue = replace;
            return text;
        }

        [Fact]
        public void ShowsTheTranslationFollowsTheLanguageAndKeepsAMissingKey()
        {
            Text mission = Label("txt_mission", "S4");
            Text missing = Label("no_such_key");
            Host.Step();
            Assert.Equal("Mission S4", mission.text);
            Assert.Equal("keep", missing.text);

            // No frame is stepped after the language change, so the labels must update at once.
            LocalizationManager.Instance.language = "vi";
            Assert.Equal("Nhiệm vụ S4", mission.text);
            Assert.Equal("keep", missing.text);
        }
    }
}
