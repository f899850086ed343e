namespace WingFunX
{
    /// <summary>
    /// The PvP levels: level L (1 to 15) is reached at PointDatas[L] points; below PointDatas[1] the
    /// level is 0.
    /// </summary>
    public static class PVPPointCalculator
    {
        public static readonly int[] PointDatas = { 0, 100, 200, 350, 500, 700, 900, 1150, 1400, 1700, 2000, 2400, 2800, 3300, 3800, 4500 };

        public static int GetLevelPvP(int pvpPoint)
        {
            int level = 0;
            while (level + 1 < PointDatas.Length && pvpPoint >= PointDatas[level + 1])
                level++;
            return level;
        }
    }
}
