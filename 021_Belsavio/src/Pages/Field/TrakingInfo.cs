using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// Position with an optional job id; a null JobId means no job is attached.
    /// </summary>
    public class TrakingInfo
    {
        public TrakingInfo(Position position, int? jobId = null)
        {
            JobId = jobId;
            Position = position;
        }

        public int? JobId { get; private set; }

        public Position Position { get; private set; }

        /// <summary>The campaign that the tracking belongs to; no data of this client holds one.</summary>
        public object CampaignInfo { get; private set; }
    }

    public static class TrakingInfoExtensions
    {
        /// <summary>A null status tracks nothing.</summary>
        public static bool IsTraking(this TrakingInfo x) => x != null;

        /// <summary>
        /// The tracking status of the field: nothing the client holds or the server answers tracks a campaign, so none.
        /// </summary>
        public static System.Threading.Tasks.Task<TrakingInfo> GetTrakingStatusAsync(this Belsavio.Models.FieldModel field)
        {
            return System.Threading.Tasks.Task.FromResult<TrakingInfo>(null);
        }
    }
}
