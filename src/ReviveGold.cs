/// <summary>
/// Gold revive prices by mode.
/// </summary>
public class ReviveGold
{
    /// <summary>
    /// Level bands step 1000 per 20 levels, and above 150 stays at 8000. Each difficulty step adds
    /// 1000, so level 45 at difficulty 2 costs 3000 + 2000 = 5000.
    /// </summary>
    public int CampainReviveGold(int level, int difficultLevelCampaign)
    {
        // Levels 0 or below fall to the final else and cost 8000.
        int cost = 1000;
        //Level 1-10 • Revive bằng Gold: 1000 Gold
        if (level >= 1 && level <= 10)
        {
            cost = 1000;
        }
        //Level 11-30 • Revive bằng Gold: 2000 Gold
        else if (level >= 11 && level <= 30)
        {
            cost = 2000;
        }
        //Level 31-50 • Revive bằng Gold: 3000 Gold
        else if (level >= 31 && level <= 50)
        {
            cost = 3000;
        }
        //Level 51-70 • Revive bằng Gold: 4000 Gold
        else if (level >= 51 && level <= 70)
        {
            cost = 4000;
        }
        //Level 71- 90 • Revive bằng Gold: 5000 Gold
        else if (level >= 71 && level <= 90)
        {
            cost = 5000;
        }
        //Level 91- 110 • Revive bằng Gold: 6000 Gold
        else if (level >= 91 && level <= 110)
        {
            cost = 6000;
        }
        //Level 111- 130 • Revive bằng Gold: 7000 Gold
        else if (level >= 111 && level <= 130)
        {
            cost = 7000;
        }
        //Level 131- 150 • Revive bằng Gold: 8000 Gold 
        else if (level >= 131 && level <= 150)
        {
            cost = 8000;
        }
        else
        {
            cost = 8000;
        }
        cost += difficultLevelCampaign * 1000;
        return cost;
    }

    /// <summary>
    /// Stage 0 or negative falls to the else branch and costs 6000, the same as stage 24 and up.
    /// </summary>
    public int EndlessReviveGold(int stage)
    {
        int cost = 1000;
        //•   Endless :
        // Stage 1- Revive bằng Gold: 1000 Gold
        if (stage == 1)
        {
            cost = 1000;
        }
        //Endless Stage 2- 4: • Revive bằng Gold: 2000 Gold
        else if (stage >= 2 && stage <= 4)
        {
            cost = 2000;
        }
        //Endless Stage 5- 9: • Revive bằng Gold: 3000 Gold
        else if (stage >= 5 && stage <= 9)
        {
            cost = 3000;
        }
        //Endless Stage 10- 15: • Revive bằng Gold: 4000 Gold
        else if (stage >= 10 && stage <= 15)
        {
            cost = 4000;
        }
        //Endless Stage 16- 23: • Revive bằng Gold: 5000 Gold
        else if (stage >= 16 && stage <= 23)
        {
            cost = 5000;
        }
        else
        {
            cost = 6000;
        }
        return cost;
    }

    /// <summary>
    /// Level 21 and up matches no branch and keeps the default 1000.
    /// </summary>
    public int EventReviveGold(int level)
    {
        int cost = 1000;
        //•   EventMode Level 1- 4 / 5- 8 /  9-12/  13-16/ 17-20:
        //• Revive bằng Gold: 1000 / 2000 / 3000 / 4000 / 5000 Gold
        if (level <= 4)
        {
            cost = 1000;
        }
        else if (level >= 5 && level <= 8)
        {
            cost = 2000;
        }
        else if (level >= 9 && level <= 12)
        {
            cost = 3000;
        }
        else if (level >= 13 && level <= 16)
        {
            cost = 4000;
        }
        else if (level >= 17 && level <= 20)
        {
            cost = 5000;
        }
        return cost;
    }
}
