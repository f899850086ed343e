/*
 * Drives the PvP reward popup. On Start it fits the layout to the screen, shows a loading overlay,
 * asks the server for the user's score and picks a league from combat power. The score reply
 * stores the points locally, sizes the progress bar, enables the stage and season buttons that can
 * be claimed, and sets the countdown that Update redraws every frame. Stage rewards are granted on
 * the client and remembered per index in DecodeData, while season rewards go through a server
 * claim whose returned count picks the prize. currentClaimSeason links the two: it is the index of
 * the season button the next claim hides.
 */
using System;
using BraroTo.Data;
using UnityEngine;
using UnityEngine.UI;
using BraroTo;
using TordeFen;
using WingFunX;

public class UIPVPReward : SingletonPopup<UIPVPReward>
{
    public RectTransform rectContent;
    public RectTransform rectScrollRight;
    public GameObject infoPVP, loading;
    public GameObject bgRewardSeason;
    public RectTransform groupLeft, groupRight, rectRank, progress;
    public Text txtPVPPoint;
    /// <summary>
    /// Indexed 0 to 4 by SetLeague, one marker for each league 1 to 5.
    /// </summary>
    public GameObject[] currentLeague;
    /// <summary>
    /// Ascending combat-power thresholds. SetLeague reads at least four entries and replaces the
    /// inspector values with the config's when a config exists.
    /// </summary>
    public float[] combatList;
    public Text txtTimeReward;
    /// <summary>
    /// Number of season rewards claimed so far, as the server reports it; it is also the index of
    /// the next season button to show.
    /// </summary>
    private int currentClaimSeason = 0;
    /// <summary>
    /// Season buttons and the claimedSeason marks are indexed by claimed count, so entry n stands
    /// for the (n+1)th season reward.
    /// </summary>
    public GameObject[] btnClaimSeason;
    /// <summary>
    /// Stage buttons and their claimed marks are indexed 0 to 14 by CheckStageClaim and
    /// ClickClaimProgress.
    /// </summary>
    public GameObject[] btnClaimStage;
    public GameObject[] claimed;
    public GameObject[] claimedSeason;
    public GameObject infoSkin23, infoSkin33, infoSkin73,infoWingPVP;
    /// <summary>
    /// Level from PVPPointCalculator.GetLevelPvP. A value of 0 gives an empty bar and blocks the
    /// season button.
    /// </summary>
    private int levelRank;

    /// <summary>
    /// Target moment for the countdown label; it keeps its default value until the score reply sets
    /// it.
    /// </summary>
    private DateTime timeEnd;
	private TimeSpan timeSpanEnd;
    /// <summary>
    /// Chooses the format Update uses: true while the season runs (counting down to tillEndMs),
    /// false otherwise (counting down to tillNextMs).
    /// </summary>
    private bool isShowTimeEnd;

    void Start()
    {
        // On iPad the two columns are pushed apart by 60 units each.
        if(ItemManager.isIpad)
        {
            Vector3 pos = new Vector3(60f,0f,0f);
            groupLeft.localPosition -= pos;
            groupRight.localPosition += pos;
        }
        // Height over width: 1080x2340 gives about 2.17 and takes the second branch, while
        // 1080x1920 gives about 1.78 and changes nothing.
        float ratio = (float)Screen.height / (float)Screen.width;
        if (ratio > 1.8f && ratio < 2.1f)
        {
            // Screens with a ratio between 1.8 and 2.1 extend the right scroll area 150 units
            // lower.
            rectScrollRight.SetBottom(rectScrollRight.GetBottom() - 150);
        }
        else if (ratio >= 2.1f)
        {
            Vector3 pos = new Vector3(0f,50f,0f);
            rectContent.localPosition -= pos;
            rectScrollRight.SetBottom(rectScrollRight.GetBottom() - 240);
        }
        loading.SetActive(true);
        MGDebug.Log(DevId.Quarelix, "GAMESTATE.user_id:" + GAMESTATE.user_id);
        // The reply arrives later through CallBackUserPVP or CallBackUserPVPError, and the loading
        // overlay stays up until then.
        Singleton<RequestMananger>.Instance.ReadPvPUserScoreBehaviour.ReadPvP(GAMESTATE.user_id, CallBackUserPVP, CallBackUserPVPError);
        // League selection does not depend on the reply, so it runs at once.
        SetLeague();
    }

    void CallBackUserPVP(ReadPvPUserScoreResponse data)
    {
        loading.SetActive(false);
        PvPUserScore userScore = data.mine;
        int myPvPPoint;
        // A user with no entry yet counts as 0 points.
        if (userScore == null)
            myPvPPoint = 0;
        else
            myPvPPoint = userScore.pvpPoint;
        // This is stored before SetInfoUser runs, because CheckStageClaim, which SetInfoUser
        // calls, reads the points back from DecodeData rather than from the reply.
        DecodeData.Set(GAMESTATE.PVP_POINT, myPvPPoint);
        SetInfoUser(userScore);
        currentClaimSeason = data.claimed;
        // Marks season rewards 0 to claimed-1 as taken, so claimed must not exceed the length of
        // claimedSeason.
        for (int i = 0; i < currentClaimSeason; i++)
        {
            claimedSeason[i].SetActive(true);
        }
        MGDebug.Log(DevId.Quarelix, "data.claimed:" + data.claimed);
        // When the feature is disabled nothing is set here, so timeEnd keeps its default and the
        // countdown label stays empty.
        if (data.enable)
        {
            if (data.ontime)
            {
                timeEnd = ItemManager.ConvertTimestampToUTCtime(data.tillEndMs);
                isShowTimeEnd = true;
                bgRewardSeason.SetActive(true);
                levelRank = PVPPointCalculator.GetLevelPvP(myPvPPoint);
                // After 15 claims every season reward is taken. Otherwise the next reward unlocks
                // at PointDatas[claimed + 1]: after 2 claims, the third button needs PointDatas[3]
                // points.
                if (levelRank != 0 && currentClaimSeason < 15)
                {
                    MGDebug.Log(DevId.Quarelix, "myPvPPoint:" + myPvPPoint + " " + PVPPointCalculator.PointDatas[currentClaimSeason + 1]);
                    if (levelRank != 0 && myPvPPoint >= PVPPointCalculator.PointDatas[currentClaimSeason + 1])
                    {
                        btnClaimSeason[currentClaimSeason].SetActive(true);
                    }
                }
            }
            else
            {
                // Outside the season window the countdown targets tillNextMs and the season panel
                // is hidden.
                timeEnd = ItemManager.ConvertTimestampToUTCtime(data.tillNextMs);
                isShowTimeEnd = false;
                bgRewardSeason.SetActive(false);
            }            
        }
        else
        {
            
        }
    }

    void CallBackUserPVPError(string callbackErr)
    {
        // An empty message is ignored and leaves the loading overlay showing; the request
        // behaviour always sends non-empty text for its own failures. Any other error closes the
        // popup first and then opens the dialog.
        if (callbackErr != string.Empty)
        {
            loading.SetActive(false);
            Hide(() =>
            {
                SingletonPopup<DialogConfirm>.Instance.Show(callbackErr);
            });
        }
    }

    void Update()
    {
        // Recomputed every frame against TimeFromToGoogle's clock rather than the device clock. A
        // past or default timeEnd gives a span of zero or less, which empties the label.
        timeSpanEnd = timeEnd - Singleton<TimeFromToGoogle>.Instance.TimeGoogle();
        if (timeSpanEnd.TotalSeconds > 0)
        {
            if (isShowTimeEnd)
            {
                // The hours count the whole span, so 1 day 2 hours shows "26:00:00".
                txtTimeReward.text = String.Format("Reward Time\n{0:D2}:{1:D2}:{2:D2}", (int)timeSpanEnd.TotalHours, timeSpanEnd.Minutes, timeSpanEnd.Seconds);
            }
            else
            {
                // Spans of a day or more put the days on their own line: 1 day 2 h 3 min 4 s reads
                // "1 Days" and then "02:03:04".
                if (timeSpanEnd.Days > 0)
				    txtTimeReward.text = String.Format("End Time\n{0} Days\n{1:D2}:{2:D2}:{3:D2}", timeSpanEnd.Days, timeSpanEnd.Hours, timeSpanEnd.Minutes, timeSpanEnd.Seconds);
			    else
				    txtTimeReward.text = String.Format("End Time\n{0:D2}:{1:D2}:{2:D2}", timeSpanEnd.Hours, timeSpanEnd.Minutes, timeSpanEnd.Seconds);
            }            
        }
        else
        {
            txtTimeReward.text = string.Empty;
        }
    }

    /// <summary>
    /// Shows the points, sets levelRank, sizes the vertical progress bar at 150 units of height per
    /// level, and then refreshes the stage buttons.
    /// </summary>
    private void SetInfoUser(PvPUserScore data)
    {
        int myPvPPoint;
        if (data == null)
        {
            myPvPPoint = 0;
            txtPVPPoint.text = "0";
            levelRank = PVPPointCalculator.GetLevelPvP(0);
        }
        else
        {
            myPvPPoint = data.pvpPoint;
            // The "n0" format adds group separators, so 12345 shows as 12,345 in an English
            // culture.
            txtPVPPoint.text = data.pvpPoint.ToString("n0");
            levelRank = PVPPointCalculator.GetLevelPvP(myPvPPoint);
        }
        MGDebug.Log(DevId.Quarelix, "levelRank:" + levelRank);
        float barHeight = 0;
        // For levels 1 to 14 the bar fills the share of the way from PointDatas[levelRank - 1] to
        // PointDatas[levelRank]. With bounds 200 and 400, 300 points at level 3 give a value of
        // 0.5 and a height of 150 * 2 + 75 = 375.
        if(levelRank > 0 && levelRank < 15)
        {
            float value = (myPvPPoint - PVPPointCalculator.PointDatas[levelRank - 1])/(float)(PVPPointCalculator.PointDatas[levelRank] - PVPPointCalculator.PointDatas[levelRank - 1]);
            Debug.Log("value:" + value);
            if(value > 1 )
            {
                barHeight = (150 * levelRank) + (150f * (value - 1));
            }
            else
                barHeight = (150 * (levelRank - 1)) + (150f * value);  
        }
        else if(levelRank == 0)
        {
            barHeight = 0;
        }
        else
        {
            // Any other level, such as 15 or above, draws the full bar of 2246 units.
            barHeight = 2246f;
        }
        CheckStageClaim();
        MGDebug.Log(DevId.Quarelix, "posNew:" + barHeight);
        // The width stays fixed at 51; only the height follows progress.
        progress.sizeDelta = new Vector2(51, barHeight);
    }

    /// <summary>
    /// Checks the 15 stages against the points stored in DecodeData. A reached, unclaimed stage
    /// shows its claim button; a reached, claimed stage shows its claimed mark; an unreached stage
    /// is left as it is. Stage i is reached at PointDatas[i + 1], so PointDatas needs at least 16
    /// entries.
    /// </summary>
    private void CheckStageClaim()
    {
        for (int i = 0; i < 15; i++)
        {
            if (DecodeData.Get(GAMESTATE.PVP_POINT, 0) >= PVPPointCalculator.PointDatas[i + 1])
            {
                if (DecodeData.Get(GAMESTATE.CLAIM_STAGE_PVP_REWARD + i, 0) == 0)
                {
                    btnClaimStage[i].SetActive(true);
                }
                else
                {
                    btnClaimStage[i].SetActive(false);
                    claimed[i].SetActive(true);   
                }
            }
        }
    }

    /// <summary>
    /// Maps combat power onto leagues 1 to 5 using four ascending thresholds and stores the result
    /// in ItemManager.tournamentLeague, which UIPVPSale reads to pick its pack. With thresholds
    /// 100, 200, 300 and 400, a power of 250 lands in league 3. A negative power matches no branch
    /// and leaves the league unchanged.
    /// </summary>
    private void SetLeague()
    {
        if (CrossAdsManager.Instance.Config != null)
        {
            combatList = CrossAdsManager.Instance.Config.combatPowerPvPRanges;
        }
        Debug.Log("ItemManager.combatPower:" + ItemManager.combatPower);
        if (ItemManager.combatPower >= 0 && ItemManager.combatPower < combatList[0])
        {
            currentLeague[0].SetActive(true);
            ItemManager.tournamentLeague = 1;
        }
        else if (ItemManager.combatPower >= combatList[0] && ItemManager.combatPower < combatList[1])
        {
            currentLeague[1].SetActive(true);
            ItemManager.tournamentLeague = 2;
        }
        else if (ItemManager.combatPower >= combatList[1] && ItemManager.combatPower < combatList[2])
        {
            currentLeague[2].SetActive(true);
            ItemManager.tournamentLeague = 3;
        }
        else if (ItemManager.combatPower >= combatList[2] && ItemManager.combatPower < combatList[3])
        {
            currentLeague[3].SetActive(true);
            ItemManager.tournamentLeague = 4;
        }
        else if (ItemManager.combatPower >= combatList[3])
        {
            currentLeague[4].SetActive(true);
            ItemManager.tournamentLeague = 5;
        }
    }

    public void Show()
    {
        Show(null);
    }

    /// <summary>
    /// Grants the stage reward for index 0 to 14 on the client. It then records the claim flag for
    /// that index and refreshes the buttons, which hides the claim button and shows the claimed
    /// mark.
    /// </summary>
    public void ClickClaimProgress(int index)
    {
        switch(index)
        {
            case 0:
                Singleton<GoldInapp>.Instance.UpdateGold(1000, CollectGold.PVPReward);
                UIRewardAll.instance.ShowGold(1000);
                break;
            case 1:
                Singleton<GoldInapp>.Instance.UpdateGold(2000, CollectGold.PVPReward);
                UIRewardAll.instance.ShowGold(2000);
                break;
            case 2:
                Singleton<GoldInapp>.Instance.UpdateGold(4000, CollectGold.PVPReward);
                UIRewardAll.instance.ShowGold(4000);
                break;
            case 3:
                Singleton<GoldInapp>.Instance.UpdateGold(8000, CollectGold.PVPReward);
                UIRewardAll.instance.ShowGold(8000);
                break;
            case 4:
                Singleton<GoldInapp>.Instance.UpdateCrystal(1, CollectCrystal.PVPReward);
                UIRewardAll.instance.ShowCrystal(1);
                break;
            case 5:
                Singleton<GoldInapp>.Instance.UpdateCrystal(1, CollectCrystal.PVPReward);
                UIRewardAll.instance.ShowCrystal(1);
                break;
            case 6:
                DecodeData.Set(GAMESTATE.SKIN + 23, 1);
                UIRewardAll.instance.ShowItem(new int[] { 48 }, new int[] { 0 });
                break;
            case 7:
                Singleton<GoldInapp>.Instance.UpdateCrystal(1, CollectCrystal.PVPReward);
                UIRewardAll.instance.ShowCrystal(1);
                break;
            case 8:
                Singleton<ItemManager>.Instance.AddNormalChest(1, CollectChest.PVPReward);
                UIRewardAll.instance.ShowItem(new int[] { 24 }, new int[] { 1 });
                break;
            case 9:
                Singleton<ItemManager>.Instance.SetSuperWing(6, 1);
                Singleton<ItemManager>.Instance.SetSuperWingUsing(6);
                UIRewardAll.instance.ShowItem(new int[] { 51 }, new int[] {0 });
                break;
            case 10:
                Singleton<ItemManager>.Instance.AddNormalChest(2, CollectChest.PVPReward);
                UIRewardAll.instance.ShowItem(new int[] { 24 }, new int[] { 2 });
                break;
            case 11:
                Singleton<ItemManager>.Instance.AddEpicChest(1, CollectChest.PVPReward);
                UIRewardAll.instance.ShowItem(new int[] { 25 }, new int[] { 1 });
                break;
            case 12:
                Singleton<ItemManager>.Instance.AddEpicChest(2, CollectChest.PVPReward);
                UIRewardAll.instance.ShowItem(new int[] { 25 }, new int[] { 2 });
                break;
            case 13:
                Singleton<ItemManager>.Instance.AddEpicChest(3, CollectChest.PVPReward);
                UIRewardAll.instance.ShowItem(new int[] { 25 }, new int[] { 3 });
                break;
            case 14:
                DecodeData.Set(GAMESTATE.SKIN + 73, 1);
                UIRewardAll.instance.ShowItem(new int[] { 50 }, new int[] {0});
                break;
        }

        // The flag is set even for an index outside 0 to 14, which grants nothing.
        DecodeData.Set(GAMESTATE.CLAIM_STAGE_PVP_REWARD + index, 1);

        CheckStageClaim();
    }

    /// <summary>
    /// Season rewards are claimed through the server, and the loading overlay stays up until
    /// CallBackClaimSeason or CallBackClaimError runs.
    /// </summary>
    public void ClickClaimSeason()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        loading.SetActive(true);
        Singleton<RequestMananger>.Instance.ClaimPvPRewardBehaviour.ClaimPvPReward(GAMESTATE.user_id, CallBackClaimSeason, CallBackClaimError);
    }

    /// <summary>
    /// The server's claimed value is the new total, so it selects the prize: a claimed value of 1
    /// is the first season reward.
    /// </summary>
    void CallBackClaimSeason(ClaimPvPRewardResponse data)
    {
        loading.SetActive(false);
        if (data.accept)
        {
            // These two lines still use the old count, so they hide the button just pressed and
            // mark that reward taken before currentClaimSeason moves on.
            btnClaimSeason[currentClaimSeason].SetActive(false);
            claimedSeason[currentClaimSeason].SetActive(true);
            // After the 15th claim the count is not updated and no further button appears.
            // Otherwise the next button shows when the stored points reach PointDatas[claimed +
            // 1].
            if (data.claimed < 15)
            {
                currentClaimSeason = data.claimed;
                MGDebug.Log(DevId.Quarelix, "Point:" + DecodeData.Get(GAMESTATE.PVP_POINT, 0) + " " + PVPPointCalculator.PointDatas[currentClaimSeason + 1]);
                if (DecodeData.Get(GAMESTATE.PVP_POINT, 0) >= PVPPointCalculator.PointDatas[currentClaimSeason + 1])
                {
                    btnClaimSeason[currentClaimSeason].SetActive(true);
                }
            }

            switch (data.claimed)
            {
                case 1:
                    ItemManager.numPower++;
                    Singleton<ItemManager>.Instance.UpdateNumPower();
                    UIRewardAll.instance.ShowItem(new int[] { 3 }, new int[] { 1 });
                    break;
                case 2:
                    Singleton<GoldInapp>.Instance.UpdateGold(1000, CollectGold.PVPReward);
                    UIRewardAll.instance.ShowGold(1000);
                    break;
                case 3:
                    Singleton<GoldInapp>.Instance.UpdateGold(1000, CollectGold.PVPReward);
                    UIRewardAll.instance.ShowGold(1000);
                    break;
                case 4:
                    Singleton<GoldInapp>.Instance.UpdateGold(1000, CollectGold.PVPReward);
                    UIRewardAll.instance.ShowGold(1000);
                    break;
                case 5:
                    ItemManager.numSuper++;
                    Singleton<ItemManager>.Instance.UpdateNumSuper();
                    UIRewardAll.instance.ShowItem(new int[] { 4 }, new int[] { 1 });
                    break;
                case 6:
                    ItemManager.numShield++;
                    Singleton<ItemManager>.Instance.UpdateNumShield();
                    UIRewardAll.instance.ShowItem(new int[] { 5 }, new int[] { 1 });
                    break;
                case 7:
                    ItemManager.numBoom++;
                    Singleton<ItemManager>.Instance.UpdateNumBoom();
                    UIRewardAll.instance.ShowItem(new int[] { 33 }, new int[] { 1 });
                    break;
                case 8:
                    // Card rewards only raise the stored level to a minimum; they never lower a
                    // level that is already higher.
                    if (DecodeData.Get(GAMESTATE.CARD_SLOW_ENEMY, 0) < 1)
                        DecodeData.Set(GAMESTATE.CARD_SLOW_ENEMY, 1);
                    UIRewardAll.instance.ShowItem(new int[] { 52 }, new int[] { 0 });
                    break;
                case 9:
                    ItemManager.numLife++;
                    Singleton<ItemManager>.Instance.UpdateNumLife();
                    UIRewardAll.instance.ShowItem(new int[] { 6 }, new int[] { 1 });
                    break;
                case 10:
                    Singleton<GoldInapp>.Instance.UpdateCrystal(1, CollectCrystal.PVPReward);
                    UIRewardAll.instance.ShowCrystal(1);
                    break;
                case 11:
                    if (DecodeData.Get(GAMESTATE.CARD_DRONE_TIME, 0) < 2)
                        DecodeData.Set(GAMESTATE.CARD_DRONE_TIME, 2);
                    UIRewardAll.instance.ShowItem(new int[] { 53 }, new int[] { 0 });
                    break;
                case 12:
                    Singleton<ItemManager>.Instance.SetTicketMiniship(1);
                    UIRewardAll.instance.ShowItem(new int[] { 34 }, new int[] { 1 });
                    break;
                case 13:
                    Singleton<ItemManager>.Instance.AddPiece(1);
                    UIRewardAll.instance.ShowItem(new int[] { 23 }, new int[] { 1 });
                    break;
                case 14:
                    if (DecodeData.Get(GAMESTATE.CARD_SHEILD_TIME, 0) < 3)
                        DecodeData.Set(GAMESTATE.CARD_SHEILD_TIME, 3);
                    UIRewardAll.instance.ShowItem(new int[] { 54 }, new int[] { 0 });
                    break;
                case 15:
                    DecodeData.Set(GAMESTATE.SKIN + 33, 1);
                    UIRewardAll.instance.ShowItem(new int[] { 49 }, new int[] { 0 });
                    break;
            }            
        }
        else
        {
            // A refused claim keeps the popup open and shows a localized message.
            SingletonPopup<DialogConfirm>.Instance.Show(Localization.LocalizationManager.Instance.GetLocalizedValue("res_stt02"));
        }
    }

    /// <summary>
    /// Works like CallBackUserPVPError: empty text is ignored, and any other error closes the popup
    /// and then shows the message.
    /// </summary>
    void CallBackClaimError(string error)
    {
        if (error != string.Empty)
        {
            loading.SetActive(false);
            Hide(() =>
            {
                SingletonPopup<DialogConfirm>.Instance.Show(error);
            });
        }
    }

    /// <summary>
    /// Toggles one of four info panels. activeInHierarchy is also false when a parent is inactive,
    /// and in that case the panel is switched on. Any index outside 1 to 4 only plays the sound.
    /// </summary>
    public void ClickShowInfo(int index)
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        switch(index)
        {
            case 1:
                if (infoSkin23.activeInHierarchy == false)
                    infoSkin23.SetActive(true);
                else
                    infoSkin23.SetActive(false);
                break;
            case 2:
                if (infoSkin33.activeInHierarchy == false)
                    infoSkin33.SetActive(true);
                else
                    infoSkin33.SetActive(false);
                break;
            case 3:
                if (infoSkin73.activeInHierarchy == false)
                    infoSkin73.SetActive(true);
                else
                    infoSkin73.SetActive(false);
                break;
            case 4:
                if(infoWingPVP.activeInHierarchy == false)
                    infoWingPVP.SetActive(true);
                else
                    infoWingPVP.SetActive(false);
                break;
        }
    }

    public void ClickHelp()
    {
        Singleton<SoundManager>.Instance.PlaySoundUI(GAMESTATE.SOUND_CLICK);
        if (infoPVP.activeInHierarchy == false)
        {
            infoPVP.SetActive(true);
        }
        else
        {
            infoPVP.SetActive(false);
        }
    }
}
