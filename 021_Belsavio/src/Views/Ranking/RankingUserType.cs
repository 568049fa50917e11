namespace Belsavio.Views.Ranking
{
    /// <summary>
    /// Whose rows a ranking dialog lists.
    /// </summary>
    public enum RankingUserType
    {
        WeeklyHonorableKill,
    }
}
