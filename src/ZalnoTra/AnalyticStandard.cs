using System.Collections.Generic;
using UnityEngine;
using Firebase.Analytics;
using System;
namespace ZalnoTra
{
    /// <summary>
    /// Thin wrappers over Firebase Analytics. Every parameter value is sent as text built with
    /// ToString.
    /// </summary>
    public class AnalyticStandard : MonoBehaviour
    {

        #region EVENT
        /// <summary>
        /// Log the event game mode progress.
        /// </summary>
        /// <param name="gameMode">Game mode.</param>
        /// <param name="modeProgress">Mode progress.</param>
        /// <param name="progressValue">Progress value.</param>
        public void LogEventGameModeProgress(GameMode gameMode, ModeProgress modeProgress, object progressValue)
        {
            Parameter[] parameters = {
			    new Parameter ("game_mode", "" + gameMode.ToString ()),
			    new Parameter ("mode_progress", "" + modeProgress.ToString ()),
			    new Parameter ("progress", "" + progressValue.ToString ())
		    };
            FirebaseAnalytics.LogEvent("game_mode_progress", parameters);
        }
        /// <summary>
        /// Log the event unlock item.
        /// </summary>
        /// <param name="itemType">Item type.</param>
        /// <param name="itemValue">Item value.</param>
        public void LogEventUnlockItem(ItemType itemType, object itemValue)
        {
            Parameter[] parameters = {
			    new Parameter ("item_type", "" + itemType.ToString ()),
			    new Parameter ("item_value", "" + itemValue.ToString ()),
		    };
            FirebaseAnalytics.LogEvent("unlock_item", parameters);
        }
        /// <summary>
        /// Log the event reward video impresion.
        /// </summary>
        /// <param name="videoIn">From</param>
        public void LogEventRewardVideoImpresion (VideoIn videoIn)
        {

            Parameter[] parameters = {
				new Parameter ("video_in", "" + videoIn.ToString ()),
				new Parameter ("status", "imp")
			};
            FirebaseAnalytics.LogEvent("reward_video", parameters);
        }
        /// <summary>
        /// Log the event reward video available.
        /// </summary>
        /// <param name="place">Video place.</param>
        public void LogEventRewardVideoAvailable(VideoIn place)
        {
            Parameter[] parameters = {
				    new Parameter ("video_place", place.ToString()),
				    new Parameter ("status", "avail"),
		    };
            FirebaseAnalytics.LogEvent("reward_video", parameters);
        }

        /// <summary>
        /// PlayerEarnCurrency event
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="gameCurrency">Game utility</param>
        public void LogEventEarnCurrency(EarnSource source, GameCurrency gameCurrency)
        {
            Parameter[] parameters = {
				new Parameter ("earn_source", source.ToString()),
				new Parameter ("game_currency", "" + gameCurrency.ToString()),
			};
            FirebaseAnalytics.LogEvent("user_earn", parameters);
        }

        /// <summary>
        /// PlayerSpendCurrency event
        /// </summary>
        /// <param name="source">Spend source.</param>
        /// <param name="gameCurrency">Game currency.</param>
        public void LogEventSpendCurrency(SpendSource source, GameCurrency gameCurrency)
        {
            Parameter[] parameters = {
				new Parameter ("spend_source", source.ToString()),
				new Parameter ("game_currency", ""+ gameCurrency.ToString()),
			};
            FirebaseAnalytics.LogEvent("user_spend", parameters);
        }

        /// <summary>
        /// Trigger when player finish game
        /// </summary>
        /// <param name="level">Level</param>
        /// <param name="state">State</param>
        public void LogEventWinrate(GameMode gameMode, int level, EndGameState state)
        {
            Parameter[] parameters = {
				new Parameter ("game_mode", gameMode.ToString()),
				new Parameter ("level", "" + level.ToString()),
				new Parameter ("end_state", "" + state.ToString())
			};
            FirebaseAnalytics.LogEvent("win_rate", parameters);
        }

        #endregion

        #region USER PROPERTIES
        /// <summary>
        /// Sets the default user properties.
        /// </summary>
        /// <param name="playerProfile">Player profile.</param>
        public void SetDefaultUserProperties(Dictionary<UserProperties, object> playerProfile)
        {
            playerProfile.Add(UserProperties.last_session_date, GetLastSessionDate());
            foreach (KeyValuePair<UserProperties, object> item in playerProfile)
            {
                SetUserProperties(item.Key, item.Value);
            }
        }
        /// <summary>
        /// Sets the user properties.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        public void SetUserProperties(UserProperties key, object value)
        {
            // Errors, including a null value, are only logged. One bad property therefore does not
            // stop the loop in SetDefaultUserProperties.
            try
            {
                FirebaseAnalytics.SetUserProperty(key.ToString(), value.ToString());
            }
            catch (Exception e)
            {
                Debug.LogError(e.Message);
            }
        }



        /// <summary>
        /// Gets the last session date.
        /// </summary>
        /// <returns>The last session date.</returns>
        public TimeSpan GetLastSessionDate()
        {
            TimeSpan TimePlayingTotalsSession = new TimeSpan();
            DateTime firstDay = new DateTime(2018, 6, 1);
            TimePlayingTotalsSession = DateTime.Now - firstDay;
            return TimePlayingTotalsSession;
        }
        #endregion
    }
}
