/*
 * Holds one component for each server call and makes them reachable through
 * Singleton<RequestMananger>.Instance. When its object wakes, it attaches these components, and
 * callers such as UIPVPReward use the fields set here to read the PvP score and claim season
 * rewards. ValidateBeforePlay wraps the privilege check into a single yes-or-no callback and shows
 * the server's message to the player when the check is refused.
 */
using System;
using BraroTo.Data;
using BraroTo.Message;
using UnityEngine;
using TordeFen;

namespace BraroTo {
    public class RequestMananger : Singleton<RequestMananger>
    {
        public ReadTournamentConfigBehaviour ReadTournamentConfig;

        public ReadTournamentDetailBehaviour ReadTournamentDetail;

        public ReadTopAllTournamentBehaviour ReadTopAllTournament;

        public UpdateTopAllTournamentBehaviour UpdateTopAllTournament;
		
		public PlayTournamentBehaviour PlayTournament;
		
		public UpdateTopTournamentBehaviour UpdateTopTournament;

        /// <summary>
        /// The three balance-traffic fields hold separate instances of the same component type, so
        /// each keeps its own state. GetComponent would return only one of them, so reach them
        /// through these fields.
        /// </summary>
        public PvPBalanceTrafficBehaviour PvPBalanceTrafficBehaviour1Vs1;

        public PvPBalanceTrafficBehaviour PvPBalanceTrafficBehaviour1Vs3;

        public PvPBalanceTrafficBehaviour PvPBalanceTrafficBehaviour2Vs2;

        public UpdatePvPLeaderboardBehaviour UpdatePvPLeaderboardBehaviour;

        public QueryPvPLeaderboardBehaviour QueryPvPLeaderboardBehaviour;

        public PvPArenaMatchingBehaviour PvPArenaMatchingBehaviour;

        public StorePvPHistoryBehaviour StorePvPHistoryBehaviour;

        public ValidatePvPPrivilegeBehaviour ValidatePvPPrivilegeBehaviour;

        public ReadPvPRandomInfoBehaviour ReadPvPRandomInfoBehaviour;

        public PvPRandomTrafficBehaviour PvPRandomTrafficBehaviour;

        public ReadPvPUserScoreBehaviour ReadPvPUserScoreBehaviour;

        public ClaimPvPRewardBehaviour ClaimPvPRewardBehaviour;

        /// <summary>
        /// Every field is null until Awake runs, so callers must not use them before this object
        /// has woken. Each AddComponent call puts a new component on this same GameObject.
        /// </summary>
        void Awake()
        {
            ReadTournamentConfig = gameObject.AddComponent<ReadTournamentConfigBehaviour>();
            ReadTournamentDetail = gameObject.AddComponent<ReadTournamentDetailBehaviour>();
            ReadTopAllTournament = gameObject.AddComponent<ReadTopAllTournamentBehaviour>();
            UpdateTopAllTournament = gameObject.AddComponent<UpdateTopAllTournamentBehaviour>();
            PlayTournament = gameObject.AddComponent<PlayTournamentBehaviour>();
			UpdateTopTournament = gameObject.AddComponent<UpdateTopTournamentBehaviour>(); 
            PvPBalanceTrafficBehaviour1Vs1 = gameObject.AddComponent<PvPBalanceTrafficBehaviour>();
            PvPBalanceTrafficBehaviour1Vs3 = gameObject.AddComponent<PvPBalanceTrafficBehaviour>();
            PvPBalanceTrafficBehaviour2Vs2 = gameObject.AddComponent<PvPBalanceTrafficBehaviour>();
            UpdatePvPLeaderboardBehaviour = gameObject.AddComponent<UpdatePvPLeaderboardBehaviour>();
            QueryPvPLeaderboardBehaviour = gameObject.AddComponent<QueryPvPLeaderboardBehaviour>();
            PvPArenaMatchingBehaviour = gameObject.AddComponent<PvPArenaMatchingBehaviour>();
            StorePvPHistoryBehaviour = gameObject.AddComponent<StorePvPHistoryBehaviour>();
            ValidatePvPPrivilegeBehaviour = gameObject.AddComponent<ValidatePvPPrivilegeBehaviour>();
            ReadPvPRandomInfoBehaviour = gameObject.AddComponent<ReadPvPRandomInfoBehaviour>();
            PvPRandomTrafficBehaviour = gameObject.AddComponent<PvPRandomTrafficBehaviour>();
            ReadPvPUserScoreBehaviour = gameObject.AddComponent<ReadPvPUserScoreBehaviour>();
            ClaimPvPRewardBehaviour = gameObject.AddComponent<ClaimPvPRewardBehaviour>();
        }
        

        /// <summary>
        /// Asks the server whether this device may play. The check is keyed by the device id, not
        /// the user id, and reports true at once when it succeeds.
        /// </summary>
        public static void ValidateBeforePlay(Action<bool> resultCallback)
        {
            var deviceId = SyncUtils.GetDeviceId();

            Singleton<RequestMananger>.Instance.ValidatePvPPrivilegeBehaviour.Request(deviceId, (ok, msg) =>
            {
                if (ok)
                {
                    resultCallback.Invoke(true);
                }
                else
                {
                    // On refusal the loading overlay is hidden first so the dialog can be seen.
                    // False reaches resultCallback only through the dialog's action, so the caller
                    // keeps waiting until the dialog runs it.
                    Singleton<WaitScene>.Instance.HideLoading();
                    SingletonPopup<DialogConfirm>.Instance.Show(msg, null, () => { resultCallback.Invoke(false); });
                }
            });
        }
    }
}
