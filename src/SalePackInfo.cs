/*
 * Decides how prominently a sale pack is offered. Each pack starts with a view score of 10.
 * CalculateViewScore then lowers it from the stored player level and from which ships are owned,
 * both read through DecodeData. CalculatePercentage turns the score into a share of a total
 * supplied by the caller.
 */
using UnityEngine;

public class SalePackInfo
{
    public SalePackType packType;
    public int defaultViewScore;
    public int viewScore;

    public SalePackInfo(SalePackType packType)
    {
        this.packType = packType;
        defaultViewScore = 10;
        viewScore = defaultViewScore;
    }

    /// <summary>
    /// Only GunPack and SuperShip reset to the default before adjusting. The level-gated ship cases
    /// only ever set 0, so once one of them is hidden it stays at 0 for this instance.
    /// </summary>
    public int CalculateViewScore(int level)
    {
        int currLevel = DecodeData.Get(GAMESTATE.LEVEL, 0);
        switch (packType)
        {
            case SalePackType.DroneTicket:
                break;
            case SalePackType.LegendaryPack:
                break;
            case SalePackType.FlowShip:
                // Hidden once ship 3 or any higher index is owned, or the level reaches 20. The
                // following ship cases use the same pattern with higher thresholds.
                if (OwnedStrongerShip(3) || currLevel >= 20)
                    viewScore = 0;
                break;
            case SalePackType.LaserShip:
                if (OwnedStrongerShip(4) || currLevel >= 30)
                    viewScore = 0;
                break;
            case SalePackType.ArrangeShip:
                if (OwnedStrongerShip(5) || currLevel >= 40)
                    viewScore = 0;
                break;
            case SalePackType.ThroughShip:
                if (OwnedStrongerShip(6) || currLevel >= 50)
                    viewScore = 0;
                break;
            case SalePackType.PirateKing:
                if (OwnedStrongerShip(7) || currLevel > 80)
                    viewScore = 0;
                break;
            case SalePackType.Terminator:
                if (OwnedStrongerShip(8))
                    viewScore = 0;
                break;
            case SalePackType.GunPack:
                // Subtracts 1, 2, 4 and 8 for owning ships 3 to 6. For example, owning 4 and 6
                // gives 10 - 2 - 8 = 0, and owning all four gives -5, which is clamped to 0.
                viewScore = defaultViewScore;

                if (OwnedShip(3))
                    viewScore -= 1;
                if (OwnedShip(4))
                    viewScore -= 2;
                if (OwnedShip(5))
                    viewScore -= 4;
                if (OwnedShip(6))
                    viewScore -= 8;

                if (viewScore < 0)
                    viewScore = 0;
                break;
            case SalePackType.UltraPack:
                // Owning ship 6 wins over this and gives 0. Otherwise, owning ship 7 or higher
                // drops the score to 5.
                if (OwnedStrongerShip(7))
                    viewScore = 5;

                if (OwnedShip(6))
                    viewScore = 0;
                break;
            case SalePackType.SuperShip:
                viewScore = defaultViewScore;

                if (OwnedShip(7))
                    viewScore -= 4;
                if (OwnedShip(8))
                    viewScore -= 8;

                if (viewScore < 0)
                    viewScore = 0;

                break;
            case SalePackType.X2InappCrystal:
                viewScore = 0;
                break;
            case SalePackType.GoldCardPack:
                break;
        }


        return viewScore;
    }

    public bool DoubleGoldBought()
    {
        if (PlayerPrefs.GetInt("DoubleGold", 0) == 1)
            return true;

        return false;
    }

    bool OwnedStrongerShip(int shipIndex)
    {
        // Checks indices from shipIndex through 9, passing each plus one to GetSpaceShipPrefsNew,
        // and returns true at the first one stored as 1.
        for (int i = 0; i < 10; i++)
        {
            if (i >= shipIndex)
                if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(i + 1), 0) == 1)
                    return true;
        }

        return false;
    }

    bool OwnedShip(int shipIndex)
    {
        if (DecodeData.Get(UpgradeWP.GetSpaceShipPrefsNew(shipIndex + 1), 0) == 1)
            return true;

        return false;
    }

    public float CalculatePercentage(int totalViewScore)
    {
        // The division is done in integers before conversion to float, so 7 out of a total of 30
        // gives 23, not 23.33. A total of 0 throws DivideByZeroException.
        float percent = (viewScore * 100) / totalViewScore;
        return percent;
    }
}
