/*
 * Converts a player or NPC scout report into the flat arrays and values the scout detail view
 * binds to. A section is filled only when the report's ScoutAbility flags include the matching
 * flag, so an unscouted section stays null and the view hides its group. Within a scouted section,
 * EmptyIfNull turns a missing collection into an empty array, which the view shows as the "none"
 * placeholder. The NPC constructor covers fewer sections and routes Boost-flag data into
 * AbilityContents instead of BoostContents.
 */
using Belsavio.DataModels;
using WelneLio;
using System.Linq;

namespace Belsavio.Pages.Reports
{
    public class ReportDetailScoutContentModel : IReportDetailContentModel
    {
        /// <summary>
        /// Player report: eight flags are checked independently, so any combination of sections may
        /// be present.
        /// </summary>
        public ReportDetailScoutContentModel(ReportScout report)
        {
            var scoutAbility = report.ScoutAbility;
            Body = report.Body;
            Opponent = report.Opponent;
            if(scoutAbility.HasFlag(ScoutAbility.Resource))
            { ResourceContents = report.Resources.EmptyIfNull().Select(x => new ParameterContentModel(x)).ToIndexedArray(); }
            // A hero that was scouted but is absent gives an empty array rather than null, so the
            // view shows the placeholder instead of hiding the section.
            if(scoutAbility.HasFlag(ScoutAbility.Valiant))
            { HeroContents = report.DefenseValiantInfo != null ? new ReportDetailScoutValiantContentModel[] { new ReportDetailScoutValiantContentModel(report.DefenseValiantInfo, report.Opponent) } : Enumerable.Empty<ReportDetailScoutValiantContentModel>().ToArray(); }
            // Sums quantities across soldier entries: for example, 120 and 80 give 200. A null
            // Soldiers list gives 0, which is still displayed because only null hides the count.
            // Enumerable.Sum over long throws OverflowException if the total exceeds the long
            // range.
            if(scoutAbility.HasFlag(ScoutAbility.SoldierQuantity))
            { SoldierQuantity = report.Soldiers.EmptyIfNull().Select(x => x.Quantity).Sum(); }
            if(scoutAbility.HasFlag(ScoutAbility.SoldierDetail))
            { SoldierContents = report.Soldiers.EmptyIfNull().Select(x => new ReportDetailSoldierContentModel(x)).ToIndexedArray(); }
            if(scoutAbility.HasFlag(ScoutAbility.Boost))
            { BoostContents = report.GetBoostAbilityDisplays().Select(x => new AbilityContentModel(x)).ToIndexedArray(); }
            // Reinforcement soldiers pass through Merge and Order before conversion, unlike the
            // plain soldier list.
            if(scoutAbility.HasFlag(ScoutAbility.Reinforcement))
            { ReinforcementSoldierContents = report.ReinforceSoldiers.EmptyIfNull().Merge().Order().Select(x => new ReportDetailSoldierContentModel(x)).ToIndexedArray(); }
            if(scoutAbility.HasFlag(ScoutAbility.ReinforcementUser))
            { ReinforceUserContents = report.ActualReinforceUsers.EmptyIfNull().Select(x => new ReportDetailUserContentModel(x)).ToIndexedArray(); }
            if(scoutAbility.HasFlag(ScoutAbility.Building))
            { BuildingContents = report.Buildings.EmptyIfNull().Select(x => new ReportDetailBuildingContentModel(x)).ToIndexedArray(); }
        }
        // NPC
        public ReportDetailScoutContentModel(ReportScoutNpc report)
        {
            // NPC report: only five flags are read, so the reinforcement, reinforcing-user and
            // building sections stay null and hidden.
            var scoutAbility = report.ScoutAbility;
            Body = report.Body;
            Opponent = report.OpponentNpc;
            if(scoutAbility.HasFlag(ScoutAbility.Resource))
            { ResourceContents = report.Resources.EmptyIfNull().Select(x => new ParameterContentModel(x)).ToIndexedArray(); }
            if(scoutAbility.HasFlag(ScoutAbility.Valiant))
            { HeroContents = report.DefenseValiantInfo != null ? new ReportDetailScoutValiantContentModel[] { new ReportDetailScoutValiantContentModel(report.DefenseValiantInfo, report.OpponentNpc) } : Enumerable.Empty<ReportDetailScoutValiantContentModel>().ToArray(); }
            if(scoutAbility.HasFlag(ScoutAbility.SoldierQuantity))
            { SoldierQuantity = report.Soldiers.EmptyIfNull().Select(x => x.Quantity).Sum(); }
            if(scoutAbility.HasFlag(ScoutAbility.SoldierDetail))
            { SoldierContents = report.Soldiers.EmptyIfNull().Select(x => new ReportDetailSoldierContentModel(x)).ToIndexedArray(); }
            // The Boost flag here fills AbilityContents from GetAbilityDisplays and leaves
            // BoostContents null, so the view shows the ability section in place of the boost
            // section.
            if(scoutAbility.HasFlag(ScoutAbility.Boost))
            { AbilityContents = report.GetAbilityDisplays().Select(x => new AbilityContentModel(x)).ToIndexedArray(); }
        }

        public string Body { get; private set; }
        public ParameterContentModel[] ResourceContents { get; private set; }
        public ReportDetailScoutValiantContentModel[] HeroContents { get; private set; }
        /// <summary>
        /// Nullable so that null means "not scouted", which is distinct from a scouted total of 0.
        /// </summary>
        public long? SoldierQuantity { get; private set; }
        public ReportDetailSoldierContentModel[] SoldierContents { get; private set; }
        public AbilityContentModel[] BoostContents { get; private set; }
        public ReportDetailSoldierContentModel[] ReinforcementSoldierContents { get; private set; }
        public ReportDetailUserContentModel[] ReinforceUserContents { get; private set; }
        public ReportDetailBuildingContentModel[] BuildingContents { get; private set; }
        /// <summary>
        /// The view reads this only to choose the text of header 3.
        /// </summary>
        public IUser Opponent { get; private set; }
        public AbilityContentModel[] AbilityContents { get; private set; } // NPC
    }
}
