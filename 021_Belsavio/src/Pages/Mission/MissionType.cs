namespace Belsavio.Pages.Mission
{
	/// <summary>
	/// The tabs of the mission page.
	/// </summary>
	public enum MissionType
	{
		PlayerMission,
		Quest,
		GallaryQuest,
	}
}
