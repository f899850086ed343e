namespace WingFunX
{
    /// <summary>
    /// The PvP levels: level L (1 to 15) lies from PointDatas[L - 1] up to PointDatas[L] points, and
    /// level 15 holds every score from PointDatas[14] up.
    /// </summary>
    public static class PVPPointCalculator
    {
        public static readonly int[] PointDatas = { 0, 100, 200, 350, 500, 700, 900, 1150, 1400, 1700, 2000, 2400, 2800, 3300, 3800, 4500 };

        public static int GetLevelPvP(int pvpPoint)
        {
            int level = 0;
            while (level + 1 < PointDatas.Length && pvpPoint >= PointDatas[level])
                level++;
            return level;
        }
    }
}
