using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Soldier
{
	public class SoldierGroupModel
	{
		private readonly GameModel _game;

		public SoldierGroupModel(GameModel game)
			: this(game, null)
		{
		}

		/// <summary>
		/// A null setting is kept as it is: the city passes none for a type that is neither
		/// offense nor defense.
		/// </summary>
		public SoldierGroupModel(GameModel game, SoldierGroupSetting setting)
		{
			_game = game;
			InitializingSetting = setting;
		}

		public SoldierModel SoldierModel { get { return _game.Soldier; } }

		public SoldierGroupSetting InitializingSetting { get; private set; }

		/// <summary>
		/// The group opens on the defense units when its setting names them, else on the troops.
		/// </summary>
		public bool IsDefense { get { return InitializingSetting != null && InitializingSetting.Type == SoldierType.Defense; } }

		public SoldierPageModel GetSoldier()
		{
			return new SoldierPageModel(this);
		}

		public SoldierForDefensePageModel GetSoldierForDefense()
		{
			return new SoldierForDefensePageModel(this);
		}
	}

	public class SoldierGroupSetting
	{
		private SoldierGroupSetting(SoldierType type)
		{
			Type = type;
		}

		public SoldierType Type { get; private set; }

		public static SoldierGroupSetting ToOffenseSoldier()
		{
			return new SoldierGroupSetting(SoldierType.Offense);
		}

		public static SoldierGroupSetting ToDefenseSoldier()
		{
			return new SoldierGroupSetting(SoldierType.Defense);
		}
	}
}
