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
    }
}
