/*
 * Describes what the player chose in a building dialog as a choice type plus an id. Both setters
 * are private, so the values are set by the static factory methods; the public constructor alone
 * gives None with id 0.
 */
namespace Belsavio.Pages.City
{
	public class CityBuildingDialogResult
	{
		public enum UpgradeMenuType
		{
			None,
			Execute,
			ExecuteInstantly,
			Delete,
			Focus,
			Move
		}

		public CityBuildingDialogResult()
		{
		}

		public UpgradeMenuType Type { get; private set; }

		/// <summary>
		/// Holds a building master id for Execute, ExecuteInstantly, Delete and Focus, a place id
		/// for Move, and zero for None.
		/// </summary>
		public int Id { get; private set; }

		public static CityBuildingDialogResult None()
		{
			return new CityBuildingDialogResult() { Type = UpgradeMenuType.None };
		}

		public static CityBuildingDialogResult Execute(int masterId)
		{
			return new CityBuildingDialogResult() { Type = UpgradeMenuType.Execute, Id = masterId };
		}

		public static CityBuildingDialogResult ExecuteInstantly(int masterId)
		{
			return new CityBuildingDialogResult() { Type = UpgradeMenuType.ExecuteInstantly, Id = masterId };
		}

		public static CityBuildingDialogResult Delete(int masterId)
		{
			return new CityBuildingDialogResult() { Type = UpgradeMenuType.Delete, Id = masterId };
		}

		public static CityBuildingDialogResult Focus(int masterId)
		{
			return new CityBuildingDialogResult() { Type = UpgradeMenuType.Focus, Id = masterId };
		}

		public static CityBuildingDialogResult Move(int placeId)
		{
			return new CityBuildingDialogResult() { Type = UpgradeMenuType.Move, Id = placeId };
		}

		/// <summary>
		/// True for ExecuteInstantly alone; an ordinary Execute result gives false.
		/// </summary>
		public bool IsInstantly { get { return Type == UpgradeMenuType.ExecuteInstantly; } }
	}
}
