/*
 * Checks the SoundFollow component and the DecodeData storage layer. As a music source,
 * SoundFollow starts, pauses and resumes across frames as Context.musicSetting changes. As a sound
 * source, it consults soundSetting only when PlaySound runs. The DecodeData tests switch
 * GAMESTATE.isUseDataDecode between encoded and plain storage and restore it in finally. The last
 * test moves old plain keys into the encoded form with CovertData.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SettingsTests : EngineTest
    {
        [Fact]
        public void MusicFollowsTheSettingAndSoundIsCheckedOnPlay()
        {
            // A setting of 0 means on here: the music plays with musicSetting 0.
            Context.musicSetting = 0;
            Context.soundSetting = 1;
            var go = new GameObject("Music");
            var source = go.AddComponent<AudioSource>();
            var music = go.AddComponent<SoundFollow>();
            music.musicNotSound = true;
            Host.Step();
            Assert.True(source.isPlaying);
            Assert.True(SoundFollow.isMusic);
            Assert.False(SoundFollow.isSound);

            Context.musicSetting = 1;
            // The change is checked only after two frames. A pause count of 1 shows the music was
            // paused, not stopped.
            Host.Step();
            Host.Step();
            Assert.False(source.isPlaying);
            Assert.Equal(1, source.pauseCount);

            Context.musicSetting = 0;
            Host.Step();
            Assert.True(source.isPlaying);
            // A play count of 2 is the first start plus the resume.
            Assert.Equal(2, source.playCount);

            var sfx = Make<AudioSource>("Sfx");
            var sound = sfx.gameObject.AddComponent<SoundFollow>();
            sound.PlaySound();
            // soundSetting is still 1 (off), so PlaySound does not start the source.
            Assert.False(sfx.isPlaying);
            Context.soundSetting = 0;
            sound.PlaySound();
            Assert.True(sfx.isPlaying);
        }

        [Fact]
        public void EncodesValuesAndClampsNegatives()
        {
            GAMESTATE.isUseDataDecode = false;
            DecodeData.Set(GAMESTATE.GOLD, 3);
            // The value is stored as encoded text rather than "3", and Get reads it back as 3.
            Assert.Equal("1100101", PlayerPrefs.GetString(GAMESTATE.GOLD));
            Assert.Equal(3, DecodeData.Get(GAMESTATE.GOLD));
            // An unset key returns the default passed to Get.
            Assert.Equal(7, DecodeData.Get(GAMESTATE.VIP, 7));
            DecodeData.Set(GAMESTATE.VIP, -4);
            // A negative value is clamped to zero when saved.
            Assert.Equal(0, DecodeData.Get(GAMESTATE.VIP));
        }

        [Fact]
        public void PlainModeDropsTheKeysLastTwoCharacters()
        {
            GAMESTATE.isUseDataDecode = true;
            try
            {
                // In plain mode GAMESTATE.GOLD is read and written under "Gold", its key without
                // the last two characters.
                PlayerPrefs.SetInt("Gold", 40);
                Assert.Equal(40, DecodeData.Get(GAMESTATE.GOLD));
                DecodeData.Set(GAMESTATE.GOLD, 12);
                Assert.Equal(12, PlayerPrefs.GetInt("Gold"));

                // Indexed keys keep their index: each campaign level has its own old plain key.
                DecodeData.Set(GAMESTATE.PASS_CAMPAIGN + 1, 1);
                // A second level is set to 0 to show that each index keeps its own key.
                DecodeData.Set(GAMESTATE.PASS_CAMPAIGN + 2, 0);
                Assert.Equal(1, DecodeData.Get(GAMESTATE.PASS_CAMPAIGN + 1));
                Assert.Equal(1, PlayerPrefs.GetInt("PassCampaign1"));
            }
            finally
            {
                GAMESTATE.isUseDataDecode = false;
            }
        }

        [Fact]
        public void ConvertingMovesTheOldPlainKeys()
        {
            PlayerPrefs.SetInt("Gold", 500);
            PlayerPrefs.SetInt("PassCampaign2", 1);
            PlayerPrefs.SetInt("MiniShip3", 1);
            // One old ship key is expected to set new ship keys 2 and 5 while key 4 stays 0.
            PlayerPrefs.SetInt(UpgradeWP.GetSpaceShipPrefs(5), 1);
            DecodeData.CovertData();
            Assert.Equal(500, DecodeData.Get(GAMESTATE.GOLD));
            Assert.Equal(1, DecodeData.Get(GAMESTATE.PASS_CAMPAIGN + 2));
            Assert.Equal(1, DecodeData.Get(GAMESTATE.MINI_SHIP + 3));
            Assert.Equal(1, DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(2)));
            Assert.Equal(0, DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(4)));
            Assert.Equal(1, DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(5)));
        }
    }
}
