/*
 * Stores integer game values in PlayerPrefs in one of two forms, chosen by
 * GAMESTATE.isUseDataDecode. When the flag is false, Set writes value*32+5 as a binary string
 * under the given key and Get reverses it. When it is true, both use PlayerPrefs ints under a key
 * made by removing "DD" or the last two characters. CovertData copies values from older
 * PlayerPrefs int keys through Set, so they land in whichever form is active. Reading with a
 * different flag value than the one used for writing looks in another form or key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class DecodeData 
{
    public static void CovertData()
    {
        Set(GAMESTATE.GOLD, PlayerPrefs.GetInt("Gold", 0));
        Set(GAMESTATE.CRYSTAl, PlayerPrefs.GetInt("TotalCrystal", 0));

        // Campaign progress for levels 1 to SyncDataUtil.MAX_LEVEL, with the index appended to
        // both the new and the old key.
        for (int i = 1; i <= SyncDataUtil.MAX_LEVEL; i++)
        {
            Set(GAMESTATE.PASS_CAMPAIGN + i, PlayerPrefs.GetInt("PassCampaign" + i, 0));
        }

        Set(GAMESTATE.VIP_POINT, PlayerPrefs.GetInt("PointVip", 0));
        // GetInt without a default also yields 0 when the key is absent.
        Set(GAMESTATE.VIP, PlayerPrefs.GetInt("Vip"));

        for (int i = 1; i <= SyncDataUtil.MAX_DRONE; i++)
            Set(GAMESTATE.MINI_SHIP + i.ToString(), PlayerPrefs.GetInt("MiniShip" + i.ToString(), 0));

        for (int i = 1; i <= SyncDataUtil.MAX_DRONE; i++)
            Set(GAMESTATE.POWER_MINI_SHIP + i.ToString(), PlayerPrefs.GetInt("PowerMiniShip" + i.ToString(), 0));

        Set(GAMESTATE.CARD_SUPER_TIME, PlayerPrefs.GetInt("CardTimeSuper", 0));
        Set(GAMESTATE.CARD_DAMAGE, PlayerPrefs.GetInt("CardDamage", 0));
        Set(GAMESTATE.CARD_POWER, PlayerPrefs.GetInt("CardPower", 0));
        Set(GAMESTATE.CARD_SLOW_BULLET, PlayerPrefs.GetInt("CardSnowBullet", 0));
        Set(GAMESTATE.CARD_SLOW_ENEMY, PlayerPrefs.GetInt("CardSnowEnemy", 0));
        Set(GAMESTATE.CARD_SHEILD_TIME, PlayerPrefs.GetInt("CardSheildTime", 0));
        Set(GAMESTATE.CARD_BOMB_DAME, PlayerPrefs.GetInt("CardBombDamage", 0));
        Set(GAMESTATE.CARD_DRONE_TIME, PlayerPrefs.GetInt("CardDroneTime", 0));
        Set(GAMESTATE.CARD_QUEST_DROP, PlayerPrefs.GetInt("CardQuestDrop", 0));
        Set(GAMESTATE.CARD_LUCKY_SHIP, PlayerPrefs.GetInt("CardLuckyShip", 0));

        for (int i = 1; i <= 10; i++)
        {
            for (int j = 1; j <= 3; j++)
            {
                // Keys join both indexes, so i=2 and j=3 append "23".
                Set(GAMESTATE.SKIN + i + j, PlayerPrefs.GetInt("Skin" + i + j, 0));
            }
        }



        for (int i = 1; i <= 10; i++)
        {
            // Ships 1 to 3 are set to 1 whatever was stored, while ships 4 to 10 copy their old
            // value.
            if (i <= 3)
            {
                Set(UpgradeWP.GetSpaceShipPrefsNew(i), 1);
            }
            else
            {
                Set(UpgradeWP.GetSpaceShipPrefsNew(i), PlayerPrefs.GetInt(UpgradeWP.GetSpaceShipPrefs(i), 0));
            }
        }

        for (int i = 1; i <= 10; i++)
        {
            Set(GAMESTATE.LIMIT_POWER + i, PlayerPrefs.GetInt("LimitPower" + i, 0));
        }

        for (int i = 1; i <= 10; i++)
        {
            Set(GAMESTATE.POWER_UP_SHIP + i, PlayerPrefs.GetInt("PowerUpShip" + i, 0));
        }
        Set(GAMESTATE.PVP_POINT, PlayerPrefs.GetInt("RankPoint"));
        Set(GAMESTATE.LEVEL_BOSS, PlayerPrefs.GetInt("LevelBossSee", 0));
    }


    public static void Set(string key, int value)
    {
        if (!GAMESTATE.isUseDataDecode)
        {
            // Example: 3 becomes 3*32+5 = 101, stored as the string "1100101".
            long data = (value) * 32 + 5;
            string encodeData = Convert.ToString(data, 2);
            PlayerPrefs.SetString(key, encodeData);
        }
        else
        {            
            // Plain mode drops the key's "DD" (the old plain key, with any index after it kept), or
            // else the key's last two characters, so keys must be at least two characters long.
            PlayerPrefs.SetInt(key.Contains("DD") ? key.Replace("DD", "") : key.Substring(0, key.Length-2), value);
        }
    }

    public static int Get(string key, int defaulValue = 0)
    {
        if (!GAMESTATE.isUseDataDecode)
        {
            string encodeData = PlayerPrefs.GetString(key, string.Empty);

            // A missing or empty string returns the caller's default, not 0.
            if (string.IsNullOrEmpty(encodeData))
            {
                return defaulValue;
            }

            long decodeData = Convert.ToInt64(encodeData, 2);
            // Reverses Set: "1100101" is 101, and (101-5)/32 = 3. Negative results are clamped to
            // 0, so a stored -1 (kept as -27) reads back as 0.
            int value = (int)((decodeData - 5) / 32);

            if(value < 0)
            {
                value = 0;
            }

            return value;
        }
        // Plain mode uses the same key mapping as Set, so a key written by Set is found here.
        return PlayerPrefs.GetInt(key.Contains("DD") ? key.Replace("DD", "") : key.Substring(0,key.Length - 2), defaulValue);
    }
}
