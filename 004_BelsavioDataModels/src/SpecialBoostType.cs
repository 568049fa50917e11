namespace Belsavio.DataModels
{
    public enum SpecialBoostType
    {
        /// <summary>
        /// Sparse ids (3 and 4 unused) must match the server's special boost ids.
        /// </summary>
        Barrier = 0, // 要塞砲
        PreventScout = 1, // Reconnaissance Battalion
        NoWar = 2, // Air-raid Siren Kit
        AppendLimitedFieldBossPop = 5,
        ReplaceLostSoldierRelief = 6, // Masonry Fragment
        ReplaceFieldResourcePopLottery = 7, // Algebra
        AddFieldResourceMax = 8,
        AddFieldBossMax = 9,
        ActivateVip = 10, // Commemorative Medal
    }
}
