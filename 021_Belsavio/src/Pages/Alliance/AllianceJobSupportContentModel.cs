/*
 * Turns an alliance help request into a list row: user and job, a description, a "count/max" text
 * and a progress fraction.
 */
using Belsavio.DataModels;
using I2.Loc;

namespace Belsavio.Pages.Alliance
{
    public class AllianceJobSupportContentModel
    {
        public AllianceJobSupportContentModel(AllianceHelpRequest r)
        {
            UserOutline = r.UserOutline;
            UserId = UserOutline.Id;
            Job = r.Job;
            // The help term is appended only when the job does not belong to the current user.
            var useRelationship = Job.Relationship != UserRelationship.Self ? ScriptLocalization.TermDefinition.Help : string.Empty;
            Description = Job.Format() + useRelationship;
            var helpInfo = Job.HelpInfo;
            Count = $"{helpInfo.Count}{ScriptLocalization.TermDefinition.DelimiterSlash}{helpInfo.MaxCount}";
            // The 1f forces float division, so 3 of 5 gives 0.6; a MaxCount of 0 yields infinity
            // or NaN rather than throwing.
            Progress = 1f * helpInfo.Count / helpInfo.MaxCount;
        }

        public int UserId { get; private set; }

        public UserOutline UserOutline { get; private set; }

        public Job Job { get; private set; }

        public string Description { get; private set; }

        public string Count { get; private set; }

        public float Progress { get; private set; }
    }
}
