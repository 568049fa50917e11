#pragma warning disable 1591

namespace AotDummy.MasterRepository
{

	/// <summary>
	/// Has no fields or instance members, and every member is static.
	/// </summary>
	public class AotDummy
	{
		/// <summary>
		/// Builds one empty Dictionary&lt;int, T&gt; for each listed type, always with int keys. A
		/// type missing from this list is not constructed here, and adding one takes a single extra
		/// line of the same shape.
		/// </summary>
		public static void Dummy()
		{
			// The argument makes overload resolution pick the private Dummy(object) rather than
			// this parameterless method, so there is no recursion.
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.UniversalAllianceMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.AllianceMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.CrystalCastleMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.SkuItemExchangeMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.SmallMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.VipRankMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.WorldAgeMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.BuildingMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.CityPlaceMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.ConsumableMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.EquipmentMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.LoginBonusMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.EnhancerMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.MaterialMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.SoldierMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.ValiantMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.FirstSituationMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.TerrainMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.WorldAbilityMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.CityWalkerMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.HelpMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.HelpGroupMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.EquipmentRecipeMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.EquipmentSeriesMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.InstanceAbilityRedrawRecipeMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.InstanceAbilityAdditionalRedrawRecipeMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.TreasureBoxMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.AllianceGiftMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.FieldBossMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.FieldResourceMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.LotteryRewardDisplayMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.DramaMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.EffectiveTitleMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.HintMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.GalleryMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.AllianceMissionMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.TroopsSkinMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.EquipmentSuiteSymbolMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.ExpeditionAreaGroupMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.ExpeditionDestinationMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.NpcEmpireDisplayMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.ValiantSkuGroupMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.ValiantCoreAbilityMaster>());
			Dummy(new global::System.Collections.Generic.Dictionary<int, global::Belsavio.DataModels.ValiantTemplateGradeAbilityMaster>());
		}

		/// <summary>
		/// Takes object so that one overload accepts every argument type. The empty body drops the
		/// argument at once, leaving it for garbage collection.
		/// </summary>
		private static void Dummy(object x)
		{
		}
	}

}

namespace AotDummy.Valiant
{

	/// <summary>
	/// Follows the same pattern as the MasterRepository class, but for a single value.
	/// </summary>
	public class AotDummy
	{
		/// <summary>
		/// Constructs one ValiantCoreAbilityMasterId and discards it.
		/// </summary>
		public static void Dummy()
		{
			// The 0 passed in has no effect here, since the object is never read.
			Dummy(new global::Belsavio.DataModels.ValiantCoreAbilityMasterId(0));
		}

		/// <summary>
		/// An empty sink that mirrors the private overload above.
		/// </summary>
		private static void Dummy(object x)
		{
		}
	}

}
