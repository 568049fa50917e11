namespace Belsavio.Views.Ranking
{
    /// <summary>
    /// A ranking dialog shown as one kind of ranking (Type), with the title and kind it can switch
    /// to (AlternativeTitle, AlternativeType) for one NPC empire.
    /// </summary>
    public class AlternativeRankingDialogModel
    {
        public AlternativeRankingDialogModel(RankingDialogModel ranking, string alternativeTitle, string type, string alternativeType, int npcEmpireId)
        {
            Ranking = ranking;
            AlternativeTitle = alternativeTitle;
            Type = type;
            AlternativeType = alternativeType;
            NpcEmpireId = npcEmpireId;
        }

        public RankingDialogModel Ranking { get; }
        public string AlternativeTitle { get; }
        public string Type { get; }
        public string AlternativeType { get; }
        public int NpcEmpireId { get; }
    }
}
