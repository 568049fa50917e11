namespace Belsavio.DataModels
{
	/// <summary>
	/// Codes shared with the server, so values must not be renumbered.
	/// </summary>
	public enum ItemMasterType : int
	{
		Consumable = 0/* Consumable */,
		Enhancer = 1/* Enhancer */,
		Equipment = 2/* Equipment */,
		Material = 3/* Material */,
		TreasureBox = 4/* TreasureBox */,
	}

	public enum ItemSortType : int
	{
		Id = 0/* Id */,
		Grade = 1/* Grade */,
		Rarity = 2/* Rarity */,
		GetOrder = 3/* GetOrder */,
		Level = 4/* Level */,
		NumberOfPossesion = 5/* NumberOfPossesion */,
		Recommend = 6/* Recommend */,
	}

	/// <summary>
	/// Values are not contiguous and 5 is skipped, so never index arrays by this enum.
	/// </summary>
	public enum ItemUseOptionType : int
	{
		None = 1/* None */,
		Position = 2/* Position */,
		UserRename = 3/* UserRename */,
		Job = 4/* Job */,
		RemoveEnhancer = 6/* RemoveEnhancer */,
		Valiant = 7/* Valiant */,
		ValiantMetamorphose = 8/* ValiantMetamorphose */,
	}

	public enum ItemUseType : int
	{
		None = 0/* None */,
		ChargeCoin = 1/* ChargeCoin */,
		Loyalty = 2/* Loyalty */,
	}

	public enum JobCancelType : int
	{
		Impossible = 0/* Impossible */,
		RequiredItem = 1/* RequiredItem */,
	}

	public enum JobMarchStatusType : int
	{
		Moving = 0/* Moving */,
		Staying = 1/* Staying */,
	}

	/// <summary>
	/// None is 3, not 0, so a default value means CompleteInstantly.
	/// </summary>
	public enum JobShorteningAbility : int
	{
		CompleteInstantly = 0/* CompleteInstantly */,
		RequestAllianceHelp = 1/* RequestAllianceHelp */,
		UseConsumable = 2/* UseConsumable */,
		None = 3/* None */,
	}

	/// <summary>
	/// Starts at 1 and 3 is skipped, so a default of 0 matches no job type.
	/// </summary>
	public enum JobType : int
	{
		March = 1/* March */,
		Collection = 2/* Collection */,
		Building = 4/* Building */,
		SoldierCreation = 5/* SoldierCreation */,
		Research = 6/* Research */,
		CreateEquipment = 7/* CreateEquipment */,
		Boost = 8/* Boost */,
		Healing = 9/* Healing */,
		Postwar = 10/* Postwar */,
		CrystalCastleProtection = 11/* CrystalCastleProtection */,
		Captured = 12/* Captured */,
		Capturing = 13/* Capturing */,
		UpgradeEquipment = 14/* UpgradeEquipment */,
		RallyPreparation = 15/* RallyPreparation */,
	}

	/// <summary>
	/// Flags enum, so more failure bits can combine; None means validation passed.
	/// </summary>
	[System.Flags]
	public enum LeaveAllianceValidationResultType : int
	{
		None = 0,
		NotReceivedAllianceGift = 1/* NotReceivedAllianceGift */,
	}

	public enum LoadingTipsMasterType : int
	{
		DramaActor = 1/* DramaActor */,
		Image = 2/* Image */,
	}

	public enum LoginBonusMasterType : int
	{
		FirstTimeDaily = 1/* FirstTimeDaily */,
		NormalDaily = 2/* NormalDaily */,
		Limited = 3/* Limited */,
		OnlyOnceLimited = 4/* OnlyOnceLimited */,
		/// <summary>
		/// 5 is skipped; values stay aligned with server codes.
		/// </summary>
		OnlyOnceAfterLastAccess = 6/* OnlyOnceAfterLastAccess */,
		Collaboration = 7/* Collaboration */,
	}

	public enum MarchArrivalResultType : int
	{
		AttackCity = 1/* AttackCity */,
		AttackFieldBoss = 2/* AttackFieldBoss */,
		AttackFieldBossDummy = 3/* AttackFieldBossDummy */,
	}
}
