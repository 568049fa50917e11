using Belsavio.DataModels;
using Belsavio.Pages.Field;

namespace Belsavio.Pages
{
    /// <summary>
    /// Where a side menu choice leads: the group to go to, and for the field the position and job to show.
    /// </summary>
    public class SideMenuResult
    {
        public enum NextState
        {
            GoToField,
            FieldBossHelp,
            SentRallyAttack,
            ReceivedRallyAttack,
            AllianceMission,
            Event,
            CrystalCastleEvent,
            Vip,
        }

        /// <summary>
        /// Tracking a position (the watchtower) goes to the field there.
        /// </summary>
        public SideMenuResult(TrakingInfo tracking)
        {
            State = NextState.GoToField;
            NextGroup = PageGroupNames.FieldKey;
            Position = tracking.Position;
            JobId = tracking.JobId;
        }

        /// <summary>
        /// A choice that goes to the group given, which makes its own model for the state.
        /// </summary>
        public SideMenuResult(NextState state, string nextGroup)
        {
            State = state;
            NextGroup = nextGroup;
        }

        public NextState State { get; private set; }

        public string NextGroup { get; private set; }

        public Position Position { get; private set; }

        public int? JobId { get; private set; }
    }
}
