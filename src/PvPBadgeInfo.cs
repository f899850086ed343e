/*
 * Turns a PvP level or a badge number or name into a badge enum plus a star count.
 */
using UnityEngine;
public class PvPBadgeInfo
{
    public PvPBadge badge;
    public int stars;

    int mBadge;
    public PvPBadgeInfo( int badge = 1 , int stars = 1 )
    {
        mBadge = badge;
        this.stars = stars;
        this.badge = ToPvPBadgeEnum(  mBadge );
    }

    /// <summary>
    /// Every three levels form one badge with stars 1 to 3: level 1 gives badge 1 star 1, level 4
    /// badge 2 star 1, level 6 badge 2 star 3. Level 0 gives badge 1 star 0, because C# division
    /// and remainder truncate toward zero.
    /// </summary>
    public static PvPBadgeInfo Parse( int pvpLevel )
    {

        int badge = (pvpLevel - 1) / 3 + 1;
        int stars   =  (pvpLevel - 1)  % 3 + 1;
        return new PvPBadgeInfo(  badge,  stars);
    }



    /// <summary>
    /// Numbers outside 1 to 5 fall back to Bronze, so level 16 (badge 6) still reads as Bronze.
    /// </summary>
    public static  PvPBadge ToPvPBadgeEnum( int badge )
    {

        switch( badge )
        {

            case 1:
                return PvPBadge.Bronze;
            case 2:
                return PvPBadge.Silver;
            case 3:
                return PvPBadge.Gold;
            case 4:
                return PvPBadge.Platinum;
            case 5:
                return PvPBadge.Diamond;
            default:
                return PvPBadge.Bronze;

        }
    }

    /// <summary>
    /// The text "Copper" maps to Bronze, and unknown text also falls back to Bronze.
    /// </summary>
    public static PvPBadge ToPvPBadgeEnum( string badge )
    {

        switch( badge )
        {

            case "Copper":
                return PvPBadge.Bronze;
            case "Silver":
                return PvPBadge.Silver;
            case "Gold":
                return PvPBadge.Gold;
            case "Platinum":
                return PvPBadge.Platinum;
            case "Diamond":
                return PvPBadge.Diamond;
            default:
                return PvPBadge.Bronze;

        }
    }
}
