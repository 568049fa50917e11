/*
 * Holds an alliance mission and its sync time for a history entry. Title and description are read
 * through the mission's master data each time they are accessed.
 */
using WelneLio.Common;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
	public class AllianceMissionHistoryContentModel
	{
		public AllianceMissionHistoryContentModel(AllianceMission allianceMission, SyncTime syncTime)
		{
			AllianceMission = allianceMission;
			SyncTime = syncTime;
		}

		public AllianceMission AllianceMission { get; private set; }

		public SyncTime SyncTime { get; private set; }

		public string Title => AllianceMission.AllianceMissionMaster.Title;
		public string Description => AllianceMission.AllianceMissionMaster.Description;
	}
}
