#pragma warning disable 1591

namespace Belsavio.DataModels
{
	/// <summary>
	/// VIP段位表示設定。
	/// </summary>
	public enum VipRankDisplayMode
	{
		/// <summary>
		/// 全てのユーザーに対して公開する。
		/// </summary>
		Open = 0,

		/// <summary>
		/// 隠す。
		/// </summary>
		Hide = 1,
	}
}

namespace Belsavio.DataModels
{
	/// <summary>
	/// WarEventType
	/// </summary>
	public enum WarEventType
	{
		/// <summary>
		/// 水晶陥落：ユニークボス 
		/// </summary>
		CrystalCastleUniqueBoss = 1,

		/// <summary>
		/// 水晶陥落：制覇 
		/// </summary>
		CrystalCastleDomination = 2,

		/// <summary>
		/// 水晶陥落：選択 
		/// </summary>
		CrystalCastleWishSelecting = 3,

		/// <summary>
		/// 軽装戦闘 
		/// </summary>
		LightMode = 4,

		/// <summary>
		/// タイムアタック 
		/// </summary>
		TimeAttack = 5,

		/// <summary>
		/// ユニバースモード 
		/// </summary>
		Universe = 6,

		/// <summary>
		/// 漂流フィールド 
		/// </summary>
		DriftingFieldBoss = 7,

		/// <summary>
		/// No war event; the crystal castle wish's later steps (decided, expired, ability acquired), as the wish page reads them.
		/// </summary>
		None = 0,
		WishDecided = 8,
		WishExpired = 9,
		AbilityAcquired = 10,
	}
}

namespace Belsavio.DataModels
{
	/// <summary>
	/// 城壁能力
	/// </summary>
	[System.FlagsAttribute]
	public enum WatchtowerAbility
	{
		/// <summary>
		/// 危機予兆情報。 
		/// </summary>
		ShowAlert = 1,

		/// <summary>
		/// 出撃部隊残存時間。 
		/// </summary>
		ShowRemainderTime = 2,

		/// <summary>
		/// 出撃者・出撃拠点・出撃ギルド情報。
		/// </summary>
		ShowUserNameAndPosition = 4,

		/// <summary>
		/// 出撃部隊数量。
		/// </summary>
		ShowEnemyQuantity = 8,

		/// <summary>
		/// 出撃部隊兵士数量。ShowEnemyQuantityとセットでないと意味をなさない。
		/// </summary>
		ShowValiant = 16,

		/// <summary>
		/// 出撃部隊詳細確認。
		/// </summary>
		ShowEnemyDetail = 32,
	}
}

namespace Belsavio.DataModels
{
	/// <summary>
	/// WishPeriodType
	/// </summary>
	public enum WishPeriodType
	{
		/// <summary>
		/// Zero is the default for an unset field, so an uninitialised value reads as no wish
		/// period rather than as an active one.
		/// </summary>
		None = 0,

		/// <summary>
		/// 施策選択期間中
		/// </summary>
		Selecting = 1,

		/// <summary>
		/// 施策選択期間終了
		/// </summary>
		Selected = 2,

		/// <summary>
		/// 福音付与期間中
		/// </summary>
		Granting = 3,
	}
}

namespace Belsavio.DataModels
{
	/// <summary>
	/// Values are fixed explicitly; they may be stored or sent as numbers, so existing ones should
	/// not be renumbered.
	/// </summary>
	public enum WorldFilterConditionType
	{
		/// <summary>
		/// 許可リストとして扱う。
		/// </summary>
		WhiteList = 0,

		/// <summary>
		/// 拒否リストとして扱う。
		/// </summary>
		BlackList = 1,
	}
}

namespace Belsavio.DataModels
{
	/// <summary>
	/// No explicit values: Normal is 0 and Colosseum is 1, so inserting a member before Colosseum
	/// shifts its number.
	/// </summary>
	public enum WorldType
	{
		/// <summary>
		/// Being 0, Normal is also the default for an unset field.
		/// </summary>
		Normal,
		Colosseum,
		Pvp,
		Wilderness,
		Extend,
	}
}

namespace Belsavio.DataModels
{
	/// <summary>
	/// 救護施設集約対象。
	/// </summary>
	public enum WoundedSoldiersAggregationTarget
	{
		/// <summary>
		/// 全種別
		/// </summary>
		Any = 0,

		/// <summary>
		/// 通常種別
		/// </summary>
		Normal = 1,

		/// <summary>
		/// 軽装種別
		/// </summary>
		LightMode = 2,
		BarbarianCylind,
	}
}
#pragma warning restore 1591
