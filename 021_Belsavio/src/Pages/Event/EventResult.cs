/*
 * Result type for the ranking dialog. The only factory shown, Alliance, creates an instance
 * carrying an alliance id, which cannot be changed from outside the class afterwards.
 */
namespace Belsavio.Pages.Event
{
    public class EventResult
    {
        /// <summary>
        /// 遷移前に表示していた画面
        /// </summary>
        public enum EventNextState
        {
            /// <summary>
            /// 連盟画面から遷移
            /// </summary>
            Alliance
        }

        public int AllianceId { get; private set; }

        public static EventResult Alliance(int allianceId) =>
            new EventResult
            {
                AllianceId = allianceId
            };
    }
}
