namespace Belsavio.Pages.Field
{
    /// <summary>
    /// The effects a field cell shows; the cell's effect view holds at most one model per type.
    /// </summary>
    public enum FieldCellEffectType
    {
        Fire,
        Smoke,
        Barrier,
        HeroCapturing,
        Awakening,
        Summoninig,
        Summoned,
        SummonedProtected,
        DriftingFieldBoss,
        DriftingFieldBossTrace,
        EffectiveTitle,
        WarTraceOccupancy,
    }
}
