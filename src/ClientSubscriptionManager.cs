/*
 * Grants and tracks three subscription packs (Golden, Crystal, Legendary) and picks which one to
 * promote. Its state lives in PlayerPrefs and DecodeData: an owned flag and a granted-day counter
 * per pack, binary-encoded expiry and last-claim timestamps, and the tier chosen at purchase.
 * GetSubscription records a purchase, stores the expiry and pays the one-time and first daily
 * rewards. On later launches, Start calls InitSubscriptionManager, which uses CheckSubscription to
 * pay at most one daily reward per date or clear an expired pack. ShowRecommentSub rotates the
 * promoted pack over days, and CheckHasSubscription skips owned packs to fill showSubscription.
 */
using System;
using UnityEngine;
using FB_Prirobex;

public class ClientSubscriptionManager : Singleton<ClientSubscriptionManager>
{
    /// <summary>
    /// Filled from CheckHasSubscription by Start, AffterCheck and GetSubscription; Nothing when
    /// every pack is owned.
    /// </summary>
    public static SubscriptionState showSubscription;
    /// <summary>
    /// Tier read from remote config at purchase; it indexes the three-entry reward arrays, so only
    /// 0, 1 or 2 work, and GetSubscription sets it before the one-time award methods read it.
    /// </summary>
    private int subControler;

    /// <summary>
    /// Each reward array holds one entry per tier, indexed by subControler for one-time grants and
    /// by the tier stored at purchase for daily grants; for example tier 1 gives 20000 gold once
    /// and 8000 a day for Golden.
    /// </summary>
    public int[] oneTimeGold = { 20000, 20000, 20000 };
    public int[] dailyGold = { 3000, 8000, 10000 };
    public int[] dailyPower = { 1, 2, 2 };
    public int[] dailySuper = { 1, 2, 2 };

    public int[] oneTimeCrystal = { 30, 25, 25 };
    public int[] dailyCrystal = { 5, 12, 15 };
    public int[] dailyBomd = { 1, 2, 2 };
    public int[] dailyShield = { 1, 2, 2 };

    public int[] oneTimeNormal = { 10, 10, 10 };
    public int[] oneTimeEpic = { 10, 10, 10 };
    public int[] dailyNormal = { 1, 3, 4 };
    public int[] dailyEpic = { 1, 3, 4 };
    public int[] dailyHeart = { 1, 2, 2 };

    /// <summary>
    /// Pack length in days for Golden and Crystal by tier, e.g. tier 2 lasts 7 days; Legendary
    /// ignores it and always runs 30 days.
    /// </summary>
    public int[] daySub = { 30, 10, 7 };

    public void Start()
    {
        // Runs before CheckHasSubscription so expired packs lose their owned flag, and today's
        // rewards are paid, before the promoted pack is chosen from those flags.
        InitSubscriptionManager();
        showSubscription = CheckHasSubscription();
        if (showSubscription != SubscriptionState.Nothing)
        {
            // The key name is built from the enum member name, so renaming a SubscriptionState
            // member changes the key.
            PlayerPrefs.SetInt("FirstShow" + showSubscription.ToString(), 1);
        }
    }

    public void AffterCheck()
    {
        // Same selection as Start without paying daily rewards, plus a log of the three owned
        // flags.
        showSubscription = CheckHasSubscription();
        Debug.Log(showSubscription.ToString()
            + PlayerPrefs.GetInt("Golden_Subscription")
            + PlayerPrefs.GetInt("Crystal_Subcription")
            + PlayerPrefs.GetInt("Legendary_Subscription"));
        if (showSubscription != SubscriptionState.Nothing)
        {
            PlayerPrefs.SetInt("FirstShow" + showSubscription.ToString(), 1);
        }
    }
    /// <summary>
    /// Each pack goes through the same steps: while its granted-day counter is at most 30 and its
    /// owned flag is 1, CheckSubscription decides whether today's reward is due. The purchase-day
    /// grant leaves the counter at 1, so daily grants continue while it is 1 to 30 and it can reach
    /// 31, unless the expiry timestamp ends the pack first.
    /// </summary>
    public void InitSubscriptionManager()
    {
        // tồn tại key Golden_Subscription và đã mua

        {
            if (PlayerPrefs.GetInt("TotalDayInGoldSubscription", 0) <= 30)
            {
                if (PlayerPrefs.GetInt("Golden_Subscription") == 1)
                {
                    // trạng thái gói Gold còn hạn
                    if (CheckSubscription(SubscriptionState.GoldenSubscription))
                    {
                        //Nhận quà mổi ngày của gói Gold ngày ở đây!

                        GetDailyAwardByGoldenSubscription();
                    }
                }
            }
            else
            {
                // Only the owned flag is cleared; the counter stays above 30 until GetSubscription
                // resets it on a new purchase.
                PlayerPrefs.SetInt("Golden_Subscription", 0);
            }
            // Tồn tại key Crystal_Subcription và đã mua
            if (PlayerPrefs.GetInt("TotalDayInCrystalSubscription", 0) <= 30)
            {
                if (PlayerPrefs.GetInt("Crystal_Subcription") == 1)
                {
                    // trạng thái gói Crystal còn hạn
                    if (CheckSubscription(SubscriptionState.CrystalSubcription))
                    {
                        // Nhận quà mổi ngày của gói Crystal ngày ở đây!
                        GetDailyAwardByCrystalSubscription();
                    }
                }
            }
            else
            {
                PlayerPrefs.SetInt("Crystal_Subcription", 0);
            }
            // Tồn tại key Legendary_Subscription và đã mua
            if (PlayerPrefs.GetInt("TotalDayInLegendarySubscription", 0) <= 30)
            {
                if (PlayerPrefs.GetInt("Legendary_Subscription") == 1)
                {
                    // trạng thái gói Legendary còn hạn
                    if (CheckSubscription(SubscriptionState.LegendarySubscription))
                    {
                        // Nhận quà mổi ngày của gói Legendary ngày ở đây!
                        GetDailyAwardLegendarySubscription();
                    }
                }
            }
            else
            {
                PlayerPrefs.SetInt("Legendary_Subscription", 0);
            }
        }
    }
    /// <summary>
    /// This function check device time play from now to end time state of subscription
    /// </summary>
    /// <param name="_sunscription">is type of subscription</param>
    /// <returns>true if device time play from now to end time state of subscription</returns>
    public bool CheckSubscription(SubscriptionState _sunscription)
    {
        // Both timestamps fall back to the current time when absent, which makes the date check
        // below return false, so a pack with no stored claim time never pays from here.
        DateTime Time = ReadTimestamp(_sunscription.ToString(), Singleton<TimeFromToGoogle>.Instance.Now()); // Time when subscription is out of date
        DateTime Time2 = ReadTimestamp("TimeGet" + _sunscription.ToString(), Singleton<TimeFromToGoogle>.Instance.Now()); // Time when subscription Get award every day!
        // Only the day-of-month is compared; this early return also skips the expiry handling
        // below.
        if (Time2.Day == Singleton<TimeFromToGoogle>.Instance.Now().Day) // check exits Get award for VIP in the day
        {
            return false;
        }
        // Both differences must be positive. Example: last claim 23:00 on the 4th, expiry on the
        // 10th, now 08:00 on the 5th gives different dates, 9 hours elapsed and 5 days left, so
        // the claim time is rewritten and true returned.
        if ((Singleton<TimeFromToGoogle>.Instance.Now() - Time2).TotalMinutes > 0) // Is time for the next award
        {
            if ((Time - Singleton<TimeFromToGoogle>.Instance.Now()).TotalMinutes > 0) // Is Subscriptions keep poster
            {
                WriteTimestamp("TimeGet" + _sunscription.ToString(), Singleton<TimeFromToGoogle>.Instance.Now()); // Storage time of last get reward
                return true;
            }
        }
        // Reached when the expiry has passed or now is not after the stored claim time; either way
        // the owned flag is cleared while the timestamps remain.
        if(_sunscription == SubscriptionState.GoldenSubscription) // Remove key of Gold Subscription
        {
            Debug.Log("Out Of date Gold================");
            PlayerPrefs.SetInt("Golden_Subscription", 0);
        }
        else if (_sunscription == SubscriptionState.CrystalSubcription) // remove key  of Crystal Subscription
        {
            Debug.Log("Out Of date Crystal================");
            PlayerPrefs.SetInt("Crystal_Subcription", 0);
        }
        else if (_sunscription == SubscriptionState.LegendarySubscription)
        {
            Debug.Log("Out Of date Legendary================");
            PlayerPrefs.SetInt("Legendary_Subscription", 0);

        }

        return false;

    }


    /// <summary>
    /// This function to open subscriptions when payment Success
    /// </summary>
    /// <param name="_sunscription">is type of subscription</param>
    public void GetSubscription(SubscriptionState _sunscription)
    {
        // The remote value is used directly as an array index; FBRemoteConfigManager's default for
        // it is 0.
        subControler = FBRemoteConfigManager.Instance.GetIntValue(RemoteConfigKey.subscription_controller);

        DateTime timeOut;

        if (_sunscription == SubscriptionState.LegendarySubscription)
        {
            timeOut = Singleton<TimeFromToGoogle>.Instance.Now().AddDays(30);
        }
        else
        {
            timeOut = Singleton<TimeFromToGoogle>.Instance.Now().AddDays(daySub[subControler]);
        }

        DateTime timeGetSubscription = Singleton<TimeFromToGoogle>.Instance.Now();

        WriteTimestamp(_sunscription.ToString(), timeOut); // Storage time out subscription
        Debug.Log("timeclose" + ReadTimestamp(_sunscription.ToString(), Singleton<TimeFromToGoogle>.Instance.Now()));
        // The claim time is set to the purchase moment, so CheckSubscription pays the next daily
        // reward only on a later date.
        WriteTimestamp("TimeGet" + _sunscription.ToString(), timeGetSubscription); // Storage time of last get reward

        if (_sunscription == SubscriptionState.GoldenSubscription) // Save key GoldenSubscription
        {
            // Storing the tier lets daily awards on later launches use it even if the remote value
            // changes; the counter is reset to 0 before the first daily grant raises it to 1.
            DecodeData.Set("TypeGoldSub", subControler);
            PlayerPrefs.SetInt("Golden_Subscription", 1);
            PlayerPrefs.SetInt("TotalDayInGoldSubscription", 0);
                                                  
            // Both rewards are paid at purchase, which is why each one-time popup adds one daily
            // amount to the one-time amount.
            GetAwardByGoldenSubscriptionOneTime();
            GetDailyAwardByGoldenSubscription();
        }
        else if (_sunscription == SubscriptionState.CrystalSubcription) // Save key CrystalSunscription
        {
            DecodeData.Set("TypeCrystalSub", subControler);
            PlayerPrefs.SetInt("Crystal_Subcription", 1);
            PlayerPrefs.SetInt("TotalDayInCrystalSubscription", 0);

            GetAwardByCrystalSubscriptionOneTime();
            GetDailyAwardByCrystalSubscription();
        }
        else if (_sunscription == SubscriptionState.LegendarySubscription)
        {
            DecodeData.Set("TypeLegendarySub", subControler);
            PlayerPrefs.SetInt("Legendary_Subscription", 1);
            PlayerPrefs.SetInt("TotalDayInLegendarySubscription", 0);


            GetAwardByLegendarySubscriptionOneTime();
            GetDailyAwardLegendarySubscription();
        }

        // Re-selects after the owned flag is set, so the pack just bought is skipped.
        showSubscription = CheckHasSubscription();
        if (showSubscription != SubscriptionState.Nothing)
        {
            PlayerPrefs.SetInt("FirstShow" + showSubscription.ToString(), 1);
        }
    }
    /// <summary>
    /// This function receives the reward that is only credited once when the user buys the VIP Pack
    /// </summary>
    public void GetAwardByGoldenSubscriptionOneTime()
    {
        // Only the one-time gold is granted here; the power and super shown are granted by the
        // daily call that follows. Example: tier 0 shows 23000 gold, 1 power and 1 super.
        Singleton<GoldInapp>.Instance.UpdateGold(oneTimeGold[subControler], CollectGold.Subscription);

        // Each indexDest entry is paired by position with the same amount entry.
        int[] indexDest = { 1, 3, 4 };
        int[] amount =
        {
            oneTimeGold[subControler] + dailyGold[subControler],
            dailyPower[subControler],
            dailySuper[subControler]
        };
        UIRewardAll.instance.ShowItem(indexDest, amount, false, false);
    }

    /// <summary>
    /// Returns 0 to 3; packs whose flag was cleared on expiry no longer count.
    /// </summary>
    public int CountSubscription()
    {
        int count = 0;
        if (PlayerPrefs.GetInt("Golden_Subscription") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("Crystal_Subcription") == 1)
        {
            count++;
        }
        if (PlayerPrefs.GetInt("Legendary_Subscription") == 1)
        {
            count++;
        }

        return count;
    }


    public void GetDailyAwardByGoldenSubscription()
    {
        // Tier falls back to 0 when none was stored. The counter is raised here, and
        // InitSubscriptionManager compares it with 30.
        int type = DecodeData.Get("TypeGoldSub", 0);
        PlayerPrefs.SetInt("TotalDayInGoldSubscription", PlayerPrefs.GetInt("TotalDayInGoldSubscription", 0) + 1);

        Singleton<GoldInapp>.Instance.UpdateGold(dailyGold[type], CollectGold.Subscription);
        ItemManager.numPower += dailyPower[type];
        Singleton<ItemManager>.Instance.UpdateNumPower(false);
        ItemManager.numSuper += dailySuper[type];
        Singleton<ItemManager>.Instance.UpdateNumSuper(false);
    }
    public void GetAwardByCrystalSubscriptionOneTime()
    {
        // Example: tier 1 grants 25 crystals here, and the popup shows 37 by adding the 12 from
        // the daily call.
        Singleton<GoldInapp>.Instance.UpdateCrystal(oneTimeCrystal[subControler], CollectCrystal.Subscription);

        int[] indexDest = { 2, 7, 5 };
        int[] amount =
        {
            oneTimeCrystal[subControler]+dailyCrystal[subControler],
            dailyBomd[subControler],
            dailyShield[subControler]
        };
        UIRewardAll.instance.ShowItem(indexDest, amount, false, false);
    }

    public void GetDailyAwardByCrystalSubscription()
    {
        int type = DecodeData.Get("TypeCrystalSub", 0);
        PlayerPrefs.SetInt("TotalDayInCrystalSubscription", PlayerPrefs.GetInt("TotalDayInCrystalSubscription", 0) + 1);

        Singleton<GoldInapp>.Instance.UpdateCrystal(dailyCrystal[type], CollectCrystal.Subscription);
        ItemManager.numBoom += dailyBomd[type];
        Singleton<ItemManager>.Instance.UpdateNumBoom(false);
        ItemManager.numShield += dailyShield[type];
        Singleton<ItemManager>.Instance.UpdateNumShield(false);
    }
    public void GetAwardByLegendarySubscriptionOneTime()
    {
        Debug.Log("vào đây không");
        // With SubLengen30 at 1, fixed counts replace the tier arrays: 3 chests of each kind are
        // added now, and the popup shows 4, counting the one of each from the daily grant that
        // follows.
        if (DecodeData.Get("SubLengen30", 0)==1)
        {
            Singleton<ItemManager>.Instance.AddEpicChest(3);
            Singleton<ItemManager>.Instance.AddNormalChest(3);
            int[] indexDest = { 25, 24 };
            int[] amount = { 4, 4 };
            UIRewardAll.instance.ShowItem(indexDest, amount, false, false);
        }
        else
        {
            // Example: tier 2 adds 10 of each chest now; the popup shows 14 and 14 including the
            // daily 4 of each, plus 2 lives.
            Singleton<ItemManager>.Instance.AddEpicChest(oneTimeEpic[subControler]);
            Singleton<ItemManager>.Instance.AddNormalChest(oneTimeNormal[subControler]);

            int[] indexDest = { 25, 24, 6 };
            int[] amount =
            {
            oneTimeEpic[subControler]+dailyEpic[subControler],
            oneTimeNormal[subControler]+dailyNormal[subControler],
            dailyHeart[subControler]
            };
            UIRewardAll.instance.ShowItem(indexDest, amount, false, false);
        }
    }

    public void GetDailyAwardLegendarySubscription()
    {
        // Under SubLengen30 the daily grant is one chest of each kind and no lives; otherwise the
        // tier stored at purchase picks the amounts.
        if(DecodeData.Get("SubLengen30", 0) == 1)
        {
            PlayerPrefs.SetInt("TotalDayInLegendarySubscription", PlayerPrefs.GetInt("TotalDayInLegendarySubscription", 0) + 1);

            Singleton<ItemManager>.Instance.AddEpicChest(1);
            Singleton<ItemManager>.Instance.AddNormalChest(1);
        }
        else
        {
            int type = DecodeData.Get("TypeLegendarySub", 0);
            PlayerPrefs.SetInt("TotalDayInLegendarySubscription", PlayerPrefs.GetInt("TotalDayInLegendarySubscription", 0) + 1);

            Singleton<ItemManager>.Instance.AddEpicChest(dailyEpic[type]);
            Singleton<ItemManager>.Instance.AddNormalChest(dailyNormal[type]);

            // Lives are granted from dailyHeart, the amounts the reward screen shows.
            ItemManager.numLife += dailyHeart[type];
            Singleton<ItemManager>.Instance.UpdateNumLife(false);
        }
    }


    /// <summary>
    /// This function show the recomment subscription or nothing subscription default
    /// </summary>
    /// <returns>the subscription index </returns>
    private SubscriptionState ShowRecommentSub()
    {
        // "DayShowSub" 1-> GoldSub 2-> CrystalSub 3-> Legendary 0-> do not show any
        // "period0,1,2"

        int dayShow = PlayerPrefs.GetInt("DayShowSub", 0);
        // First call: DayShowSub is 0, so it becomes 1, the current time becomes lastDay and
        // Golden is returned.
        if (dayShow == 0)
        {
            DateTime now = Singleton<TimeFromToGoogle>.Instance.Now();
            PlayerPrefs.SetInt("DayShowSub", dayShow + 1);
            WriteTimestamp("lastDay", now);
            return SubscriptionState.GoldenSubscription;
        }
        else
        {
            DateTime now = Singleton<TimeFromToGoogle>.Instance.Now();
            DateTime lastDay = ReadTimestamp("lastDay", Singleton<TimeFromToGoogle>.Instance.Now()); // time lần cuối reset ngày
            // period<n> for the current pack defaults to 1 and is set to 0 when that pack is left,
            // so in the first round a pack advances two dates after lastDay and in later rounds
            // one date after. Example: lastDay Mar 3, period1 unset gives Mar 4, so Golden stays
            // until Mar 5.
            lastDay = lastDay.AddDays(PlayerPrefs.GetInt("period" + dayShow, 1));

            // Year, month and day are checked in turn, each later one only within the same year and
            // month. For example, moving from Jan 31 to Feb 1 advances through the month check.
            if (now.Year > lastDay.Year)
            {
                PlayerPrefs.SetInt("period" + dayShow, 0);
                // The rotation wraps from 3 to 1 and never returns to 0; the new value is not
                // stored here but by CheckHasSubscription.
                if (dayShow == 3)
                {
                    dayShow = 1;
                }
                else
                {
                    dayShow += 1;
                }
                WriteTimestamp("lastDay", now); // set leo 1 ngày
                return (SubscriptionState)dayShow;
            }
            if (now.Year == lastDay.Year && now.Month > lastDay.Month)
            {
                PlayerPrefs.SetInt("period" + dayShow, 0);
                if (dayShow == 3)
                {
                    dayShow = 1;
                }
                else
                {
                    dayShow += 1;
                }
                WriteTimestamp("lastDay", now); // set leo 1 ngày
                return (SubscriptionState)dayShow;
            }
            if (now.Year == lastDay.Year && now.Month == lastDay.Month && now.Day > lastDay.Day)
            {
                PlayerPrefs.SetInt("period" + dayShow, 0);
                if (dayShow == 3)
                {
                    dayShow = 1;
                }
                else
                {
                    dayShow += 1;
                }
                WriteTimestamp("lastDay", now); // set leo 1 ngày
                return (SubscriptionState)dayShow;
            }

            // Within the waiting period the stored pack is returned and nothing is written.
            return (SubscriptionState)dayShow;
        }
    }


    /// <summary>
    /// This function checks the subscription available in the device
    /// </summary>
    /// <returns>subscription index</returns>
    private SubscriptionState CheckHasSubscription()
    {
        // Starting from the rotation's pack, it steps forward cyclically (1, 2, 3, 1) past owned
        // packs and stores the first unowned one in DayShowSub; when all three are owned it
        // returns Nothing and leaves DayShowSub as it was. Example: rotation 2, Crystal and
        // Legendary owned, Golden not, gives 1.
        int dayShow = (int)ShowRecommentSub();

        if (dayShow == 1) // 1-> GoldSub 2-> CrystalSub 3-> Legendary 0-> do not show any
        {
            if (PlayerPrefs.GetInt("Golden_Subscription", 0) == 1)
            {
                dayShow = 2;
                if (PlayerPrefs.GetInt("Crystal_Subcription", 0) == 1)
                {
                    dayShow = 3;
                    if (PlayerPrefs.GetInt("Legendary_Subscription", 0) == 1)
                    {
                        return SubscriptionState.Nothing;
                    }
                    else
                    {
                        // show pack 3
                        PlayerPrefs.SetInt("DayShowSub", dayShow);
                        return (SubscriptionState)dayShow;
                    }
                }
                else
                {
                    // show pack 2
                    PlayerPrefs.SetInt("DayShowSub", dayShow);
                    return (SubscriptionState)dayShow;
                }
            }
            else
            {
                // show pack golden
                PlayerPrefs.SetInt("DayShowSub", dayShow);
                return (SubscriptionState)dayShow;
            }
        }
        else if (dayShow == 2)
        {
            if (PlayerPrefs.GetInt("Crystal_Subcription", 0) == 1)
            {
                dayShow = 3;
                if (PlayerPrefs.GetInt("Legendary_Subscription", 0) == 1)
                {
                    dayShow = 1;
                    if (PlayerPrefs.GetInt("Golden_Subscription", 0) == 1)
                    {
                        return SubscriptionState.Nothing;
                    }
                    else
                    {
                        // show pack 1
                        PlayerPrefs.SetInt("DayShowSub", dayShow);
                        return (SubscriptionState)dayShow;
                    }
                }
                else
                {
                    // show pack 3
                    PlayerPrefs.SetInt("DayShowSub", dayShow);
                    return (SubscriptionState)dayShow;
                }
            }
            else
            {
                // show pack 2
                PlayerPrefs.SetInt("DayShowSub", dayShow);
                return (SubscriptionState)dayShow;
            }
        }
        else if (dayShow == 3)
        {
            if (PlayerPrefs.GetInt("Legendary_Subscription", 0) == 1)
            {
                dayShow = 1;
                if (PlayerPrefs.GetInt("Golden_Subscription", 0) == 1)
                {
                    dayShow = 2;
                    if (PlayerPrefs.GetInt("Crystal_Subcription", 0) == 1)
                    {
                        return SubscriptionState.Nothing;
                    }
                    else
                    {
                        // show pack 2
                        PlayerPrefs.SetInt("DayShowSub", dayShow);
                        return (SubscriptionState)dayShow;
                    }
                }
                else
                {
                    // show pack 1
                    PlayerPrefs.SetInt("DayShowSub", dayShow);
                    return (SubscriptionState)dayShow;
                }
            }
            else
            {
                // show pack 3
                PlayerPrefs.SetInt("DayShowSub", dayShow);
                return (SubscriptionState)dayShow;
            }
        }
        return SubscriptionState.Nothing;
    }

    /// <summary>
    /// Missing keys read as "0", and empty strings are treated the same, so both return
    /// defaultValue; a non-numeric string makes Convert.ToInt64 throw. Stored values come from
    /// WriteTimestamp and decode with DateTime.FromBinary.
    /// </summary>
    public DateTime ReadTimestamp(string key, DateTime defaultValue)
    {
        var value = PlayerPrefs.GetString(key, "0");
        if (string.IsNullOrEmpty(value))
            value = "0";
        var tick = Convert.ToInt64(value);
        if (tick == 0)
            return defaultValue;
        return DateTime.FromBinary(tick);
    }

    /// <summary>
    /// Stores DateTime.ToBinary as a decimal string, the format ReadTimestamp parses.
    /// </summary>
    private void WriteTimestamp(string key, DateTime time)
    {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }
}
