/*
 * Keeps forty-four kinds of master data, each in its own CacheManager, and returns each one
 * through an inventory property that overrides MasterRepository. Data reaches the managers in one
 * of three ways: fetched through an IMasterApi together with a serializer and an IStorage, passed
 * in as ready arrays, or read from a dictionary keyed by type name. Any item that implements
 * IDependent<MasterRepository> is handed this repository through With. LoadAllAsync loads every
 * manager, either all at once or through a TaskQueue, then sets IsLoadCompleted and calls the base
 * completion hook. ClearStorage and ClearMemory walk every manager and reset that flag.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using GeneratedCommon;
using GeneratedCommon.Common;
using GeneratedCommon.Serialization;
using GeneratedCommon.Serialization.Json;
using GeneratedCommon.Tasks;
using WelneLio.Storage;
using SystemAsync;

namespace Belsavio.DataModels
{
	/// <summary>
	/// The class holds no state beyond the forty-four manager fields and the IsLoadCompleted flag.
	/// Each overridden property returns its manager directly, typed as IInventory&lt;T&gt;, so a
	/// reader sees whatever that manager holds at the moment of reading, whether or not a load has
	/// finished.
	/// </summary>
	public class CacheMasterRepository : MasterRepository
	{
		#region Serialize cache

		/// <summary>
		/// One manager per master kind. The same object is returned by the matching property and is
		/// the target of the matching private Load method. Every constructor assigns all forty-four
		/// fields: the three-argument one by chaining, the others in their own bodies. No field is
		/// left null after construction.
		/// </summary>
		private CacheManager<UniversalAllianceMaster> _UniversalAlliance;
		/// <summary>
		/// Field names are the property names with a leading underscore. The fetch constructor
		/// passes nameof of the property, so the name given to each manager equals the field name
		/// without the underscore, here "Alliance".
		/// </summary>
		private CacheManager<AllianceMaster> _Alliance;
		private CacheManager<CrystalCastleMaster> _CrystalCastle;
		private CacheManager<SkuItemExchangeMaster> _SkuItemExchange;
		private CacheManager<SmallMaster> _Small;
		private CacheManager<VipRankMaster> _VipRank;
		private CacheManager<WorldAgeMaster> _WorldAge;
		private CacheManager<BuildingMaster> _Building;
		private CacheManager<CityPlaceMaster> _CityPlace;
		private CacheManager<ConsumableMaster> _Consumable;
		private CacheManager<EquipmentMaster> _Equipment;
		private CacheManager<LoginBonusMaster> _LoginBonus;
		private CacheManager<EnhancerMaster> _Enhancer;
		private CacheManager<MaterialMaster> _Material;
		private CacheManager<SoldierMaster> _Soldier;
		private CacheManager<ValiantMaster> _Valiant;
		private CacheManager<FirstSituationMaster> _FirstSituation;
		private CacheManager<TerrainMaster> _Terrain;
		private CacheManager<WorldAbilityMaster> _WorldAbility;
		private CacheManager<CityWalkerMaster> _CityWalker;
		private CacheManager<HelpMaster> _Help;
		private CacheManager<HelpGroupMaster> _HelpGroup;
		private CacheManager<EquipmentRecipeMaster> _EquipmentRecipe;
		private CacheManager<EquipmentSeriesMaster> _EquipmentSeries;
		/// <summary>
		/// This field and the next have long, similar names and different types. The compiler
		/// rejects a swap between them in any constructor, but not a swap of the version strings
		/// read for them in LoadAllAsync.
		/// </summary>
		private CacheManager<InstanceAbilityRedrawRecipeMaster> _InstanceAbilityRedrawRecipe;
		private CacheManager<InstanceAbilityAdditionalRedrawRecipeMaster> _InstanceAbilityAdditionalRedrawRecipe;
		private CacheManager<TreasureBoxMaster> _TreasureBox;
		private CacheManager<AllianceGiftMaster> _AllianceGift;
		private CacheManager<FieldBossMaster> _FieldBoss;
		private CacheManager<FieldResourceMaster> _FieldResource;
		private CacheManager<LotteryRewardDisplayMaster> _LotteryRewardDisplay;
		private CacheManager<DramaMaster> _Drama;
		private CacheManager<EffectiveTitleMaster> _EffectiveTitle;
		private CacheManager<HintMaster> _Hint;
		private CacheManager<GalleryMaster> _Gallery;
		private CacheManager<AllianceMissionMaster> _AllianceMission;
		private CacheManager<TroopsSkinMaster> _TroopsSkin;
		private CacheManager<EquipmentSuiteSymbolMaster> _EquipmentSuiteSymbol;
		private CacheManager<ExpeditionAreaGroupMaster> _ExpeditionAreaGroup;
		private CacheManager<ExpeditionDestinationMaster> _ExpeditionDestination;
		private CacheManager<NpcEmpireDisplayMaster> _NpcEmpireDisplay;
		private CacheManager<ValiantSkuGroupMaster> _ValiantSkuGroup;
		private CacheManager<ValiantCoreAbilityMaster> _ValiantCoreAbility;
		/// <summary>
		/// Adding a master kind means touching every parallel list in this class. That covers a
		/// field here, a parameter and an assignment in the array constructor, an assignment in the
		/// fetch and dictionary constructors, a property and a Load method, an entry in both
		/// LoadAllAsync overloads, and a call in ClearStorage and in ClearMemory. A kind left out
		/// of a load list is never loaded by LoadAllAsync, yet IsLoadCompleted still becomes true
		/// without it.
		/// </summary>
		private CacheManager<ValiantTemplateGradeAbilityMaster> _ValiantTemplateGradeAbility;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="api">API</param>
		/// <param name="storage">ファイル保存先</param>
		/// <param name="getOption">クエリ生成</param>
		public CacheMasterRepository(IMasterApi api, IStorage storage, Func<string, GetMastersOption> getOption)
			: this(api, storage, new JsonSerializerFactory(), getOption)
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="api">API</param>
		/// <param name="storage">ファイル保存先</param>
		/// <param name="serialzier">シリアライザファクトリ</param>
		/// <param name="getOption">クエリ生成</param>
		public CacheMasterRepository(IMasterApi api, IStorage storage, ISerializerFactory serialzier, Func<string, GetMastersOption> getOption)
			: base()
		{
			// When api is null the manager receives null instead of a fetch delegate; this check
			// runs once, here, and not on every call. Otherwise the delegate takes the option
			// string and cancellation token the manager supplies and turns the string into a
			// GetMastersOption through getOption. It then awaits the matching API call and returns
			// only the response's Masters array. The lambda captures api and getOption, so both
			// stay referenced for as long as the manager holds the delegate.
			_UniversalAlliance = new CacheManager<UniversalAllianceMaster>(
				api == null ? null : new AsyncFunc<string, UniversalAllianceMaster[]>(async (opt, ct) => (await api.GetUniversalAllianceMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(UniversalAlliance));
			// The last argument is nameof(Alliance), which yields the property name "Alliance".
			// The dictionary constructor uses the type name "AllianceMaster" as its key instead.
			// Renaming the property changes the string handed to the manager along with it.
			_Alliance = new CacheManager<AllianceMaster>(
				api == null ? null : new AsyncFunc<string, AllianceMaster[]>(async (opt, ct) => (await api.GetAllianceMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Alliance));
			// The same serializer instance goes to all forty-four managers. Through the
			// three-argument constructor, it is one JsonSerializerFactory created per repository.
			_CrystalCastle = new CacheManager<CrystalCastleMaster>(
				api == null ? null : new AsyncFunc<string, CrystalCastleMaster[]>(async (opt, ct) => (await api.GetCrystalCastleMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(CrystalCastle));
			// One storage object is likewise shared by every manager. Apart from the fetch
			// delegate, only the name argument at the end differs from one manager to the next.
			_SkuItemExchange = new CacheManager<SkuItemExchangeMaster>(
				api == null ? null : new AsyncFunc<string, SkuItemExchangeMaster[]>(async (opt, ct) => (await api.GetSkuItemExchangeMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(SkuItemExchange));
			// getOption is not called here. It runs inside the delegate, once each time the
			// delegate runs, so a getOption that reads changing state can build a different query
			// on each fetch.
			_Small = new CacheManager<SmallMaster>(
				api == null ? null : new AsyncFunc<string, SmallMaster[]>(async (opt, ct) => (await api.GetSmallMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Small));
			// The ternary tests api only. A null getOption with a non-null api passes construction
			// and throws NullReferenceException only when the delegate first runs, and that
			// exception surfaces through the delegate's task.
			_VipRank = new CacheManager<VipRankMaster>(
				api == null ? null : new AsyncFunc<string, VipRankMaster[]>(async (opt, ct) => (await api.GetVipRankMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(VipRank));
			// If the awaited response is null, reading Masters throws NullReferenceException
			// inside the async lambda. The returned task then completes with that exception
			// instead of yielding an array.
			_WorldAge = new CacheManager<WorldAgeMaster>(
				api == null ? null : new AsyncFunc<string, WorldAgeMaster[]>(async (opt, ct) => (await api.GetWorldAgeMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(WorldAge));
			// The callback x => With(x) captures this, so items the manager later passes through
			// it are bound to this repository. Which With overload it reaches depends on the
			// parameter type of the delegate the manager's constructor declares.
			_Building = new CacheManager<BuildingMaster>(
				api == null ? null : new AsyncFunc<string, BuildingMaster[]>(async (opt, ct) => (await api.GetBuildingMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Building));
			// The delegate returns the Masters array exactly as the API response holds it and does
			// not call With itself. Any binding of fetched items to this repository goes through
			// the callback in the third argument.
			_CityPlace = new CacheManager<CityPlaceMaster>(
				api == null ? null : new AsyncFunc<string, CityPlaceMaster[]>(async (opt, ct) => (await api.GetCityPlaceMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(CityPlace));
			// The cancellation token the manager passes in is forwarded to the API call unchanged.
			// Cancelling it therefore surfaces through the API call's own task.
			_Consumable = new CacheManager<ConsumableMaster>(
				api == null ? null : new AsyncFunc<string, ConsumableMaster[]>(async (opt, ct) => (await api.GetConsumableMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Consumable));
			_Equipment = new CacheManager<EquipmentMaster>(
				api == null ? null : new AsyncFunc<string, EquipmentMaster[]>(async (opt, ct) => (await api.GetEquipmentMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Equipment));
			_LoginBonus = new CacheManager<LoginBonusMaster>(
				api == null ? null : new AsyncFunc<string, LoginBonusMaster[]>(async (opt, ct) => (await api.GetLoginBonusMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(LoginBonus));
			_Enhancer = new CacheManager<EnhancerMaster>(
				api == null ? null : new AsyncFunc<string, EnhancerMaster[]>(async (opt, ct) => (await api.GetEnhancerMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Enhancer));
			_Material = new CacheManager<MaterialMaster>(
				api == null ? null : new AsyncFunc<string, MaterialMaster[]>(async (opt, ct) => (await api.GetMaterialMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Material));
			_Soldier = new CacheManager<SoldierMaster>(
				api == null ? null : new AsyncFunc<string, SoldierMaster[]>(async (opt, ct) => (await api.GetSoldierMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Soldier));
			_Valiant = new CacheManager<ValiantMaster>(
				api == null ? null : new AsyncFunc<string, ValiantMaster[]>(async (opt, ct) => (await api.GetValiantMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Valiant));
			_FirstSituation = new CacheManager<FirstSituationMaster>(
				api == null ? null : new AsyncFunc<string, FirstSituationMaster[]>(async (opt, ct) => (await api.GetFirstSituationMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(FirstSituation));
			_Terrain = new CacheManager<TerrainMaster>(
				api == null ? null : new AsyncFunc<string, TerrainMaster[]>(async (opt, ct) => (await api.GetTerrainMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Terrain));
			_WorldAbility = new CacheManager<WorldAbilityMaster>(
				api == null ? null : new AsyncFunc<string, WorldAbilityMaster[]>(async (opt, ct) => (await api.GetWorldAbilityMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(WorldAbility));
			_CityWalker = new CacheManager<CityWalkerMaster>(
				api == null ? null : new AsyncFunc<string, CityWalkerMaster[]>(async (opt, ct) => (await api.GetCityWalkerMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(CityWalker));
			_Help = new CacheManager<HelpMaster>(
				api == null ? null : new AsyncFunc<string, HelpMaster[]>(async (opt, ct) => (await api.GetHelpMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Help));
			_HelpGroup = new CacheManager<HelpGroupMaster>(
				api == null ? null : new AsyncFunc<string, HelpGroupMaster[]>(async (opt, ct) => (await api.GetHelpGroupMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(HelpGroup));
			_EquipmentRecipe = new CacheManager<EquipmentRecipeMaster>(
				api == null ? null : new AsyncFunc<string, EquipmentRecipeMaster[]>(async (opt, ct) => (await api.GetEquipmentRecipeMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(EquipmentRecipe));
			_EquipmentSeries = new CacheManager<EquipmentSeriesMaster>(
				api == null ? null : new AsyncFunc<string, EquipmentSeriesMaster[]>(async (opt, ct) => (await api.GetEquipmentSeriesMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(EquipmentSeries));
			_InstanceAbilityRedrawRecipe = new CacheManager<InstanceAbilityRedrawRecipeMaster>(
				api == null ? null : new AsyncFunc<string, InstanceAbilityRedrawRecipeMaster[]>(async (opt, ct) => (await api.GetInstanceAbilityRedrawRecipeMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(InstanceAbilityRedrawRecipe));
			// Each delegate is an async lambda. An exception thrown synchronously by the API
			// method is therefore captured in the returned task, not thrown straight to whoever
			// invoked the delegate.
			_InstanceAbilityAdditionalRedrawRecipe = new CacheManager<InstanceAbilityAdditionalRedrawRecipeMaster>(
				api == null ? null : new AsyncFunc<string, InstanceAbilityAdditionalRedrawRecipeMaster[]>(async (opt, ct) => (await api.GetInstanceAbilityAdditionalRedrawRecipeMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(InstanceAbilityAdditionalRedrawRecipe));
			_TreasureBox = new CacheManager<TreasureBoxMaster>(
				api == null ? null : new AsyncFunc<string, TreasureBoxMaster[]>(async (opt, ct) => (await api.GetTreasureBoxMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(TreasureBox));
			_AllianceGift = new CacheManager<AllianceGiftMaster>(
				api == null ? null : new AsyncFunc<string, AllianceGiftMaster[]>(async (opt, ct) => (await api.GetAllianceGiftMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(AllianceGift));
			_FieldBoss = new CacheManager<FieldBossMaster>(
				api == null ? null : new AsyncFunc<string, FieldBossMaster[]>(async (opt, ct) => (await api.GetFieldBossMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(FieldBoss));
			_FieldResource = new CacheManager<FieldResourceMaster>(
				api == null ? null : new AsyncFunc<string, FieldResourceMaster[]>(async (opt, ct) => (await api.GetFieldResourceMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(FieldResource));
			_LotteryRewardDisplay = new CacheManager<LotteryRewardDisplayMaster>(
				api == null ? null : new AsyncFunc<string, LotteryRewardDisplayMaster[]>(async (opt, ct) => (await api.GetLotteryRewardDisplayMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(LotteryRewardDisplay));
			_Drama = new CacheManager<DramaMaster>(
				api == null ? null : new AsyncFunc<string, DramaMaster[]>(async (opt, ct) => (await api.GetDramaMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Drama));
			_EffectiveTitle = new CacheManager<EffectiveTitleMaster>(
				api == null ? null : new AsyncFunc<string, EffectiveTitleMaster[]>(async (opt, ct) => (await api.GetEffectiveTitleMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(EffectiveTitle));
			_Hint = new CacheManager<HintMaster>(
				api == null ? null : new AsyncFunc<string, HintMaster[]>(async (opt, ct) => (await api.GetHintMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Hint));
			_Gallery = new CacheManager<GalleryMaster>(
				api == null ? null : new AsyncFunc<string, GalleryMaster[]>(async (opt, ct) => (await api.GetGalleryMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(Gallery));
			_AllianceMission = new CacheManager<AllianceMissionMaster>(
				api == null ? null : new AsyncFunc<string, AllianceMissionMaster[]>(async (opt, ct) => (await api.GetAllianceMissionMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(AllianceMission));
			_TroopsSkin = new CacheManager<TroopsSkinMaster>(
				api == null ? null : new AsyncFunc<string, TroopsSkinMaster[]>(async (opt, ct) => (await api.GetTroopsSkinMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(TroopsSkin));
			_EquipmentSuiteSymbol = new CacheManager<EquipmentSuiteSymbolMaster>(
				api == null ? null : new AsyncFunc<string, EquipmentSuiteSymbolMaster[]>(async (opt, ct) => (await api.GetEquipmentSuiteSymbolMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(EquipmentSuiteSymbol));
			_ExpeditionAreaGroup = new CacheManager<ExpeditionAreaGroupMaster>(
				api == null ? null : new AsyncFunc<string, ExpeditionAreaGroupMaster[]>(async (opt, ct) => (await api.GetExpeditionAreaGroupMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(ExpeditionAreaGroup));
			_ExpeditionDestination = new CacheManager<ExpeditionDestinationMaster>(
				api == null ? null : new AsyncFunc<string, ExpeditionDestinationMaster[]>(async (opt, ct) => (await api.GetExpeditionDestinationMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(ExpeditionDestination));
			_NpcEmpireDisplay = new CacheManager<NpcEmpireDisplayMaster>(
				api == null ? null : new AsyncFunc<string, NpcEmpireDisplayMaster[]>(async (opt, ct) => (await api.GetNpcEmpireDisplayMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(NpcEmpireDisplay));
			_ValiantSkuGroup = new CacheManager<ValiantSkuGroupMaster>(
				api == null ? null : new AsyncFunc<string, ValiantSkuGroupMaster[]>(async (opt, ct) => (await api.GetValiantSkuGroupMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(ValiantSkuGroup));
			_ValiantCoreAbility = new CacheManager<ValiantCoreAbilityMaster>(
				api == null ? null : new AsyncFunc<string, ValiantCoreAbilityMaster[]>(async (opt, ct) => (await api.GetValiantCoreAbilityMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(ValiantCoreAbility));
			// Unlike the array and dictionary constructors, this one starts no load. Until a
			// caller awaits one of the LoadAllAsync overloads, no Load method has run on any
			// manager and IsLoadCompleted stays false.
			_ValiantTemplateGradeAbility = new CacheManager<ValiantTemplateGradeAbilityMaster>(
				api == null ? null : new AsyncFunc<string, ValiantTemplateGradeAbilityMaster[]>(async (opt, ct) => (await api.GetValiantTemplateGradeAbilityMastersAsync(getOption(opt), ct)).Masters),
				serialzier,
				x => With(x),
				storage,
				nameof(ValiantTemplateGradeAbility));
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="UniversalAllianceMaster">マスターデータ配列</param>
		/// <param name="AllianceMaster">マスターデータ配列</param>
		/// <param name="CrystalCastleMaster">マスターデータ配列</param>
		/// <param name="SkuItemExchangeMaster">マスターデータ配列</param>
		/// <param name="SmallMaster">マスターデータ配列</param>
		/// <param name="VipRankMaster">マスターデータ配列</param>
		/// <param name="WorldAgeMaster">マスターデータ配列</param>
		/// <param name="BuildingMaster">マスターデータ配列</param>
		/// <param name="CityPlaceMaster">マスターデータ配列</param>
		/// <param name="ConsumableMaster">マスターデータ配列</param>
		/// <param name="EquipmentMaster">マスターデータ配列</param>
		/// <param name="LoginBonusMaster">マスターデータ配列</param>
		/// <param name="EnhancerMaster">マスターデータ配列</param>
		/// <param name="MaterialMaster">マスターデータ配列</param>
		/// <param name="SoldierMaster">マスターデータ配列</param>
		/// <param name="ValiantMaster">マスターデータ配列</param>
		/// <param name="FirstSituationMaster">マスターデータ配列</param>
		/// <param name="TerrainMaster">マスターデータ配列</param>
		/// <param name="WorldAbilityMaster">マスターデータ配列</param>
		/// <param name="CityWalkerMaster">マスターデータ配列</param>
		/// <param name="HelpMaster">マスターデータ配列</param>
		/// <param name="HelpGroupMaster">マスターデータ配列</param>
		/// <param name="EquipmentRecipeMaster">マスターデータ配列</param>
		/// <param name="EquipmentSeriesMaster">マスターデータ配列</param>
		/// <param name="InstanceAbilityRedrawRecipeMaster">マスターデータ配列</param>
		/// <param name="InstanceAbilityAdditionalRedrawRecipeMaster">マスターデータ配列</param>
		/// <param name="TreasureBoxMaster">マスターデータ配列</param>
		/// <param name="AllianceGiftMaster">マスターデータ配列</param>
		/// <param name="FieldBossMaster">マスターデータ配列</param>
		/// <param name="FieldResourceMaster">マスターデータ配列</param>
		/// <param name="LotteryRewardDisplayMaster">マスターデータ配列</param>
		/// <param name="DramaMaster">マスターデータ配列</param>
		/// <param name="EffectiveTitleMaster">マスターデータ配列</param>
		/// <param name="HintMaster">マスターデータ配列</param>
		/// <param name="GalleryMaster">マスターデータ配列</param>
		/// <param name="AllianceMissionMaster">マスターデータ配列</param>
		/// <param name="TroopsSkinMaster">マスターデータ配列</param>
		/// <param name="EquipmentSuiteSymbolMaster">マスターデータ配列</param>
		/// <param name="ExpeditionAreaGroupMaster">マスターデータ配列</param>
		/// <param name="ExpeditionDestinationMaster">マスターデータ配列</param>
		/// <param name="NpcEmpireDisplayMaster">マスターデータ配列</param>
		/// <param name="ValiantSkuGroupMaster">マスターデータ配列</param>
		/// <param name="ValiantCoreAbilityMaster">マスターデータ配列</param>
		/// <param name="ValiantTemplateGradeAbilityMaster">マスターデータ配列</param>
		public CacheMasterRepository(UniversalAllianceMaster[] UniversalAllianceMaster, AllianceMaster[] AllianceMaster, CrystalCastleMaster[] CrystalCastleMaster, SkuItemExchangeMaster[] SkuItemExchangeMaster, SmallMaster[] SmallMaster, VipRankMaster[] VipRankMaster, WorldAgeMaster[] WorldAgeMaster, BuildingMaster[] BuildingMaster, CityPlaceMaster[] CityPlaceMaster, ConsumableMaster[] ConsumableMaster, EquipmentMaster[] EquipmentMaster, LoginBonusMaster[] LoginBonusMaster, EnhancerMaster[] EnhancerMaster, MaterialMaster[] MaterialMaster, SoldierMaster[] SoldierMaster, ValiantMaster[] ValiantMaster, FirstSituationMaster[] FirstSituationMaster, TerrainMaster[] TerrainMaster, WorldAbilityMaster[] WorldAbilityMaster, CityWalkerMaster[] CityWalkerMaster, HelpMaster[] HelpMaster, HelpGroupMaster[] HelpGroupMaster, EquipmentRecipeMaster[] EquipmentRecipeMaster, EquipmentSeriesMaster[] EquipmentSeriesMaster, InstanceAbilityRedrawRecipeMaster[] InstanceAbilityRedrawRecipeMaster, InstanceAbilityAdditionalRedrawRecipeMaster[] InstanceAbilityAdditionalRedrawRecipeMaster, TreasureBoxMaster[] TreasureBoxMaster, AllianceGiftMaster[] AllianceGiftMaster, FieldBossMaster[] FieldBossMaster, FieldResourceMaster[] FieldResourceMaster, LotteryRewardDisplayMaster[] LotteryRewardDisplayMaster, DramaMaster[] DramaMaster, EffectiveTitleMaster[] EffectiveTitleMaster, HintMaster[] HintMaster, GalleryMaster[] GalleryMaster, AllianceMissionMaster[] AllianceMissionMaster, TroopsSkinMaster[] TroopsSkinMaster, EquipmentSuiteSymbolMaster[] EquipmentSuiteSymbolMaster, ExpeditionAreaGroupMaster[] ExpeditionAreaGroupMaster, ExpeditionDestinationMaster[] ExpeditionDestinationMaster, NpcEmpireDisplayMaster[] NpcEmpireDisplayMaster, ValiantSkuGroupMaster[] ValiantSkuGroupMaster, ValiantCoreAbilityMaster[] ValiantCoreAbilityMaster, ValiantTemplateGradeAbilityMaster[] ValiantTemplateGradeAbilityMaster, object _dummy = null)
			: base()
		{
			// With runs over the array before the manager exists, so every dependent item already
			// points at this repository when the manager receives it. The manager gets the same
			// array reference, not a copy. For a T[] argument both With overloads apply, and C#
			// picks the more specific array overload. A null array throws NullReferenceException
			// in With's foreach.
			_UniversalAlliance = new CacheManager<UniversalAllianceMaster>(With(UniversalAllianceMaster));
			// The arrays bind by position to forty-four parameters, and each parameter has a
			// distinct array type. An array placed in the wrong position therefore does not
			// compile, except where array covariance makes one master type convertible to another.
			_Alliance = new CacheManager<AllianceMaster>(With(AllianceMaster));
			_CrystalCastle = new CacheManager<CrystalCastleMaster>(With(CrystalCastleMaster));
			_SkuItemExchange = new CacheManager<SkuItemExchangeMaster>(With(SkuItemExchangeMaster));
			_Small = new CacheManager<SmallMaster>(With(SmallMaster));
			_VipRank = new CacheManager<VipRankMaster>(With(VipRankMaster));
			_WorldAge = new CacheManager<WorldAgeMaster>(With(WorldAgeMaster));
			_Building = new CacheManager<BuildingMaster>(With(BuildingMaster));
			_CityPlace = new CacheManager<CityPlaceMaster>(With(CityPlaceMaster));
			_Consumable = new CacheManager<ConsumableMaster>(With(ConsumableMaster));
			_Equipment = new CacheManager<EquipmentMaster>(With(EquipmentMaster));
			_LoginBonus = new CacheManager<LoginBonusMaster>(With(LoginBonusMaster));
			_Enhancer = new CacheManager<EnhancerMaster>(With(EnhancerMaster));
			_Material = new CacheManager<MaterialMaster>(With(MaterialMaster));
			_Soldier = new CacheManager<SoldierMaster>(With(SoldierMaster));
			_Valiant = new CacheManager<ValiantMaster>(With(ValiantMaster));
			_FirstSituation = new CacheManager<FirstSituationMaster>(With(FirstSituationMaster));
			_Terrain = new CacheManager<TerrainMaster>(With(TerrainMaster));
			_WorldAbility = new CacheManager<WorldAbilityMaster>(With(WorldAbilityMaster));
			_CityWalker = new CacheManager<CityWalkerMaster>(With(CityWalkerMaster));
			_Help = new CacheManager<HelpMaster>(With(HelpMaster));
			_HelpGroup = new CacheManager<HelpGroupMaster>(With(HelpGroupMaster));
			_EquipmentRecipe = new CacheManager<EquipmentRecipeMaster>(With(EquipmentRecipeMaster));
			_EquipmentSeries = new CacheManager<EquipmentSeriesMaster>(With(EquipmentSeriesMaster));
			_InstanceAbilityRedrawRecipe = new CacheManager<InstanceAbilityRedrawRecipeMaster>(With(InstanceAbilityRedrawRecipeMaster));
			_InstanceAbilityAdditionalRedrawRecipe = new CacheManager<InstanceAbilityAdditionalRedrawRecipeMaster>(With(InstanceAbilityAdditionalRedrawRecipeMaster));
			_TreasureBox = new CacheManager<TreasureBoxMaster>(With(TreasureBoxMaster));
			_AllianceGift = new CacheManager<AllianceGiftMaster>(With(AllianceGiftMaster));
			_FieldBoss = new CacheManager<FieldBossMaster>(With(FieldBossMaster));
			_FieldResource = new CacheManager<FieldResourceMaster>(With(FieldResourceMaster));
			_LotteryRewardDisplay = new CacheManager<LotteryRewardDisplayMaster>(With(LotteryRewardDisplayMaster));
			_Drama = new CacheManager<DramaMaster>(With(DramaMaster));
			_EffectiveTitle = new CacheManager<EffectiveTitleMaster>(With(EffectiveTitleMaster));
			_Hint = new CacheManager<HintMaster>(With(HintMaster));
			_Gallery = new CacheManager<GalleryMaster>(With(GalleryMaster));
			_AllianceMission = new CacheManager<AllianceMissionMaster>(With(AllianceMissionMaster));
			_TroopsSkin = new CacheManager<TroopsSkinMaster>(With(TroopsSkinMaster));
			_EquipmentSuiteSymbol = new CacheManager<EquipmentSuiteSymbolMaster>(With(EquipmentSuiteSymbolMaster));
			_ExpeditionAreaGroup = new CacheManager<ExpeditionAreaGroupMaster>(With(ExpeditionAreaGroupMaster));
			_ExpeditionDestination = new CacheManager<ExpeditionDestinationMaster>(With(ExpeditionDestinationMaster));
			_NpcEmpireDisplay = new CacheManager<NpcEmpireDisplayMaster>(With(NpcEmpireDisplayMaster));
			_ValiantSkuGroup = new CacheManager<ValiantSkuGroupMaster>(With(ValiantSkuGroupMaster));
			_ValiantCoreAbility = new CacheManager<ValiantCoreAbilityMaster>(With(ValiantCoreAbilityMaster));
			// All forty-four managers exist before the load below starts, so LoadAllAsync finds no
			// null field.
			_ValiantTemplateGradeAbility = new CacheManager<ValiantTemplateGradeAbilityMaster>(With(ValiantTemplateGradeAbilityMaster));
			// Starts loading every manager with MasterVersion.Latest, and the constructor does not
			// await it. Right after construction IsLoadCompleted may still be false. A caller that
			// needs complete data checks the flag, or calls and awaits a LoadAllAsync overload
			// itself.
			LoadAllAsync(MasterVersion.Latest).FireAndForget();
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="data">マスターデータ辞書</param>
		public CacheMasterRepository(IDictionary<string, object> data)
			: base()
		{
			// Keys are type names. Inside this constructor no parameter is named
			// UniversalAllianceMaster, so nameof yields "UniversalAllianceMaster", unlike the
			// property-based manager names such as "UniversalAlliance". Each value must be
			// castable to UniversalAllianceMaster[], or the cast throws InvalidCastException. A
			// null value passes the cast and then throws NullReferenceException in With's foreach.
			_UniversalAlliance = new CacheManager<UniversalAllianceMaster>(With((UniversalAllianceMaster[])data[nameof(UniversalAllianceMaster)]));
			// Every one of the forty-four keys must be present, because the indexer is used rather
			// than TryGetValue. With a Dictionary, a missing key throws KeyNotFoundException and
			// construction stops part way. Keys other than these forty-four are never read.
			_Alliance = new CacheManager<AllianceMaster>(With((AllianceMaster[])data[nameof(AllianceMaster)]));
			_CrystalCastle = new CacheManager<CrystalCastleMaster>(With((CrystalCastleMaster[])data[nameof(CrystalCastleMaster)]));
			_SkuItemExchange = new CacheManager<SkuItemExchangeMaster>(With((SkuItemExchangeMaster[])data[nameof(SkuItemExchangeMaster)]));
			_Small = new CacheManager<SmallMaster>(With((SmallMaster[])data[nameof(SmallMaster)]));
			_VipRank = new CacheManager<VipRankMaster>(With((VipRankMaster[])data[nameof(VipRankMaster)]));
			_WorldAge = new CacheManager<WorldAgeMaster>(With((WorldAgeMaster[])data[nameof(WorldAgeMaster)]));
			_Building = new CacheManager<BuildingMaster>(With((BuildingMaster[])data[nameof(BuildingMaster)]));
			_CityPlace = new CacheManager<CityPlaceMaster>(With((CityPlaceMaster[])data[nameof(CityPlaceMaster)]));
			_Consumable = new CacheManager<ConsumableMaster>(With((ConsumableMaster[])data[nameof(ConsumableMaster)]));
			_Equipment = new CacheManager<EquipmentMaster>(With((EquipmentMaster[])data[nameof(EquipmentMaster)]));
			_LoginBonus = new CacheManager<LoginBonusMaster>(With((LoginBonusMaster[])data[nameof(LoginBonusMaster)]));
			_Enhancer = new CacheManager<EnhancerMaster>(With((EnhancerMaster[])data[nameof(EnhancerMaster)]));
			_Material = new CacheManager<MaterialMaster>(With((MaterialMaster[])data[nameof(MaterialMaster)]));
			_Soldier = new CacheManager<SoldierMaster>(With((SoldierMaster[])data[nameof(SoldierMaster)]));
			_Valiant = new CacheManager<ValiantMaster>(With((ValiantMaster[])data[nameof(ValiantMaster)]));
			_FirstSituation = new CacheManager<FirstSituationMaster>(With((FirstSituationMaster[])data[nameof(FirstSituationMaster)]));
			_Terrain = new CacheManager<TerrainMaster>(With((TerrainMaster[])data[nameof(TerrainMaster)]));
			_WorldAbility = new CacheManager<WorldAbilityMaster>(With((WorldAbilityMaster[])data[nameof(WorldAbilityMaster)]));
			_CityWalker = new CacheManager<CityWalkerMaster>(With((CityWalkerMaster[])data[nameof(CityWalkerMaster)]));
			_Help = new CacheManager<HelpMaster>(With((HelpMaster[])data[nameof(HelpMaster)]));
			_HelpGroup = new CacheManager<HelpGroupMaster>(With((HelpGroupMaster[])data[nameof(HelpGroupMaster)]));
			_EquipmentRecipe = new CacheManager<EquipmentRecipeMaster>(With((EquipmentRecipeMaster[])data[nameof(EquipmentRecipeMaster)]));
			_EquipmentSeries = new CacheManager<EquipmentSeriesMaster>(With((EquipmentSeriesMaster[])data[nameof(EquipmentSeriesMaster)]));
			_InstanceAbilityRedrawRecipe = new CacheManager<InstanceAbilityRedrawRecipeMaster>(With((InstanceAbilityRedrawRecipeMaster[])data[nameof(InstanceAbilityRedrawRecipeMaster)]));
			_InstanceAbilityAdditionalRedrawRecipe = new CacheManager<InstanceAbilityAdditionalRedrawRecipeMaster>(With((InstanceAbilityAdditionalRedrawRecipeMaster[])data[nameof(InstanceAbilityAdditionalRedrawRecipeMaster)]));
			_TreasureBox = new CacheManager<TreasureBoxMaster>(With((TreasureBoxMaster[])data[nameof(TreasureBoxMaster)]));
			_AllianceGift = new CacheManager<AllianceGiftMaster>(With((AllianceGiftMaster[])data[nameof(AllianceGiftMaster)]));
			_FieldBoss = new CacheManager<FieldBossMaster>(With((FieldBossMaster[])data[nameof(FieldBossMaster)]));
			_FieldResource = new CacheManager<FieldResourceMaster>(With((FieldResourceMaster[])data[nameof(FieldResourceMaster)]));
			_LotteryRewardDisplay = new CacheManager<LotteryRewardDisplayMaster>(With((LotteryRewardDisplayMaster[])data[nameof(LotteryRewardDisplayMaster)]));
			_Drama = new CacheManager<DramaMaster>(With((DramaMaster[])data[nameof(DramaMaster)]));
			_EffectiveTitle = new CacheManager<EffectiveTitleMaster>(With((EffectiveTitleMaster[])data[nameof(EffectiveTitleMaster)]));
			_Hint = new CacheManager<HintMaster>(With((HintMaster[])data[nameof(HintMaster)]));
			_Gallery = new CacheManager<GalleryMaster>(With((GalleryMaster[])data[nameof(GalleryMaster)]));
			_AllianceMission = new CacheManager<AllianceMissionMaster>(With((AllianceMissionMaster[])data[nameof(AllianceMissionMaster)]));
			_TroopsSkin = new CacheManager<TroopsSkinMaster>(With((TroopsSkinMaster[])data[nameof(TroopsSkinMaster)]));
			_EquipmentSuiteSymbol = new CacheManager<EquipmentSuiteSymbolMaster>(With((EquipmentSuiteSymbolMaster[])data[nameof(EquipmentSuiteSymbolMaster)]));
			_ExpeditionAreaGroup = new CacheManager<ExpeditionAreaGroupMaster>(With((ExpeditionAreaGroupMaster[])data[nameof(ExpeditionAreaGroupMaster)]));
			_ExpeditionDestination = new CacheManager<ExpeditionDestinationMaster>(With((ExpeditionDestinationMaster[])data[nameof(ExpeditionDestinationMaster)]));
			_NpcEmpireDisplay = new CacheManager<NpcEmpireDisplayMaster>(With((NpcEmpireDisplayMaster[])data[nameof(NpcEmpireDisplayMaster)]));
			_ValiantSkuGroup = new CacheManager<ValiantSkuGroupMaster>(With((ValiantSkuGroupMaster[])data[nameof(ValiantSkuGroupMaster)]));
			_ValiantCoreAbility = new CacheManager<ValiantCoreAbilityMaster>(With((ValiantCoreAbilityMaster[])data[nameof(ValiantCoreAbilityMaster)]));
			// A dictionary keyed by the shorter property names, such as
			// "ValiantTemplateGradeAbility", fails at its very first lookup, because every lookup
			// here uses the Master-suffixed type name.
			_ValiantTemplateGradeAbility = new CacheManager<ValiantTemplateGradeAbilityMaster>(With((ValiantTemplateGradeAbilityMaster[])data[nameof(ValiantTemplateGradeAbilityMaster)]));
			// Starts the same background load as the array constructor, and with the same
			// consequence: IsLoadCompleted cannot be relied on when the constructor returns.
			LoadAllAsync(MasterVersion.Latest).FireAndForget();
		}

		#region	Load
		/// <summary>
		/// UniversalAllianceMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<UniversalAllianceMaster> UniversalAlliance => _UniversalAlliance;
		/// <summary>
		/// UniversalAllianceMasterリストを再ロードする
		/// </summary>
		private Task LoadUniversalAllianceAsync(string version, CancellationToken ct = default(CancellationToken)) { return _UniversalAlliance.Load(version, ct); }

		/// <summary>
		/// AllianceMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<AllianceMaster> Alliance => _Alliance;
		/// <summary>
		/// AllianceMasterリストを再ロードする
		/// </summary>
		private Task LoadAllianceAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Alliance.Load(version, ct); }

		/// <summary>
		/// CrystalCastleMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<CrystalCastleMaster> CrystalCastle => _CrystalCastle;
		/// <summary>
		/// CrystalCastleMasterリストを再ロードする
		/// </summary>
		private Task LoadCrystalCastleAsync(string version, CancellationToken ct = default(CancellationToken)) { return _CrystalCastle.Load(version, ct); }

		/// <summary>
		/// SkuItemExchangeMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<SkuItemExchangeMaster> SkuItemExchange => _SkuItemExchange;
		/// <summary>
		/// SkuItemExchangeMasterリストを再ロードする
		/// </summary>
		private Task LoadSkuItemExchangeAsync(string version, CancellationToken ct = default(CancellationToken)) { return _SkuItemExchange.Load(version, ct); }

		/// <summary>
		/// SmallMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<SmallMaster> Small => _Small;
		/// <summary>
		/// SmallMasterリストを再ロードする
		/// </summary>
		private Task LoadSmallAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Small.Load(version, ct); }

		/// <summary>
		/// VipRankMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<VipRankMaster> VipRank => _VipRank;
		/// <summary>
		/// VipRankMasterリストを再ロードする
		/// </summary>
		private Task LoadVipRankAsync(string version, CancellationToken ct = default(CancellationToken)) { return _VipRank.Load(version, ct); }

		/// <summary>
		/// WorldAgeMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<WorldAgeMaster> WorldAge => _WorldAge;
		/// <summary>
		/// WorldAgeMasterリストを再ロードする
		/// </summary>
		private Task LoadWorldAgeAsync(string version, CancellationToken ct = default(CancellationToken)) { return _WorldAge.Load(version, ct); }

		/// <summary>
		/// BuildingMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<BuildingMaster> Building => _Building;
		/// <summary>
		/// BuildingMasterリストを再ロードする
		/// </summary>
		private Task LoadBuildingAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Building.Load(version, ct); }

		/// <summary>
		/// CityPlaceMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<CityPlaceMaster> CityPlace => _CityPlace;
		/// <summary>
		/// CityPlaceMasterリストを再ロードする
		/// </summary>
		private Task LoadCityPlaceAsync(string version, CancellationToken ct = default(CancellationToken)) { return _CityPlace.Load(version, ct); }

		/// <summary>
		/// ConsumableMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<ConsumableMaster> Consumable => _Consumable;
		/// <summary>
		/// ConsumableMasterリストを再ロードする
		/// </summary>
		private Task LoadConsumableAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Consumable.Load(version, ct); }

		/// <summary>
		/// EquipmentMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<EquipmentMaster> Equipment => _Equipment;
		/// <summary>
		/// EquipmentMasterリストを再ロードする
		/// </summary>
		private Task LoadEquipmentAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Equipment.Load(version, ct); }

		/// <summary>
		/// LoginBonusMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<LoginBonusMaster> LoginBonus => _LoginBonus;
		/// <summary>
		/// LoginBonusMasterリストを再ロードする
		/// </summary>
		private Task LoadLoginBonusAsync(string version, CancellationToken ct = default(CancellationToken)) { return _LoginBonus.Load(version, ct); }

		/// <summary>
		/// EnhancerMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<EnhancerMaster> Enhancer => _Enhancer;
		/// <summary>
		/// EnhancerMasterリストを再ロードする
		/// </summary>
		private Task LoadEnhancerAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Enhancer.Load(version, ct); }

		/// <summary>
		/// MaterialMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<MaterialMaster> Material => _Material;
		/// <summary>
		/// MaterialMasterリストを再ロードする
		/// </summary>
		private Task LoadMaterialAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Material.Load(version, ct); }

		/// <summary>
		/// SoldierMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<SoldierMaster> Soldier => _Soldier;
		/// <summary>
		/// SoldierMasterリストを再ロードする
		/// </summary>
		private Task LoadSoldierAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Soldier.Load(version, ct); }

		/// <summary>
		/// ValiantMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<ValiantMaster> Valiant => _Valiant;
		/// <summary>
		/// ValiantMasterリストを再ロードする
		/// </summary>
		private Task LoadValiantAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Valiant.Load(version, ct); }

		/// <summary>
		/// FirstSituationMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<FirstSituationMaster> FirstSituation => _FirstSituation;
		/// <summary>
		/// FirstSituationMasterリストを再ロードする
		/// </summary>
		private Task LoadFirstSituationAsync(string version, CancellationToken ct = default(CancellationToken)) { return _FirstSituation.Load(version, ct); }

		/// <summary>
		/// TerrainMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<TerrainMaster> Terrain => _Terrain;
		/// <summary>
		/// TerrainMasterリストを再ロードする
		/// </summary>
		private Task LoadTerrainAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Terrain.Load(version, ct); }

		/// <summary>
		/// WorldAbilityMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<WorldAbilityMaster> WorldAbility => _WorldAbility;
		/// <summary>
		/// WorldAbilityMasterリストを再ロードする
		/// </summary>
		private Task LoadWorldAbilityAsync(string version, CancellationToken ct = default(CancellationToken)) { return _WorldAbility.Load(version, ct); }

		/// <summary>
		/// CityWalkerMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<CityWalkerMaster> CityWalker => _CityWalker;
		/// <summary>
		/// CityWalkerMasterリストを再ロードする
		/// </summary>
		private Task LoadCityWalkerAsync(string version, CancellationToken ct = default(CancellationToken)) { return _CityWalker.Load(version, ct); }

		/// <summary>
		/// HelpMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<HelpMaster> Help => _Help;
		/// <summary>
		/// HelpMasterリストを再ロードする
		/// </summary>
		private Task LoadHelpAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Help.Load(version, ct); }

		/// <summary>
		/// HelpGroupMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<HelpGroupMaster> HelpGroup => _HelpGroup;
		/// <summary>
		/// HelpGroupMasterリストを再ロードする
		/// </summary>
		private Task LoadHelpGroupAsync(string version, CancellationToken ct = default(CancellationToken)) { return _HelpGroup.Load(version, ct); }

		/// <summary>
		/// EquipmentRecipeMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<EquipmentRecipeMaster> EquipmentRecipe => _EquipmentRecipe;
		/// <summary>
		/// EquipmentRecipeMasterリストを再ロードする
		/// </summary>
		private Task LoadEquipmentRecipeAsync(string version, CancellationToken ct = default(CancellationToken)) { return _EquipmentRecipe.Load(version, ct); }

		/// <summary>
		/// EquipmentSeriesMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<EquipmentSeriesMaster> EquipmentSeries => _EquipmentSeries;
		/// <summary>
		/// EquipmentSeriesMasterリストを再ロードする
		/// </summary>
		private Task LoadEquipmentSeriesAsync(string version, CancellationToken ct = default(CancellationToken)) { return _EquipmentSeries.Load(version, ct); }

		/// <summary>
		/// InstanceAbilityRedrawRecipeMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<InstanceAbilityRedrawRecipeMaster> InstanceAbilityRedrawRecipe => _InstanceAbilityRedrawRecipe;
		/// <summary>
		/// InstanceAbilityRedrawRecipeMasterリストを再ロードする
		/// </summary>
		private Task LoadInstanceAbilityRedrawRecipeAsync(string version, CancellationToken ct = default(CancellationToken)) { return _InstanceAbilityRedrawRecipe.Load(version, ct); }

		/// <summary>
		/// InstanceAbilityAdditionalRedrawRecipeMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<InstanceAbilityAdditionalRedrawRecipeMaster> InstanceAbilityAdditionalRedrawRecipe => _InstanceAbilityAdditionalRedrawRecipe;
		/// <summary>
		/// InstanceAbilityAdditionalRedrawRecipeMasterリストを再ロードする
		/// </summary>
		private Task LoadInstanceAbilityAdditionalRedrawRecipeAsync(string version, CancellationToken ct = default(CancellationToken)) { return _InstanceAbilityAdditionalRedrawRecipe.Load(version, ct); }

		/// <summary>
		/// TreasureBoxMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<TreasureBoxMaster> TreasureBox => _TreasureBox;
		/// <summary>
		/// TreasureBoxMasterリストを再ロードする
		/// </summary>
		private Task LoadTreasureBoxAsync(string version, CancellationToken ct = default(CancellationToken)) { return _TreasureBox.Load(version, ct); }

		/// <summary>
		/// AllianceGiftMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<AllianceGiftMaster> AllianceGift => _AllianceGift;
		/// <summary>
		/// AllianceGiftMasterリストを再ロードする
		/// </summary>
		private Task LoadAllianceGiftAsync(string version, CancellationToken ct = default(CancellationToken)) { return _AllianceGift.Load(version, ct); }

		/// <summary>
		/// FieldBossMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<FieldBossMaster> FieldBoss => _FieldBoss;
		/// <summary>
		/// FieldBossMasterリストを再ロードする
		/// </summary>
		private Task LoadFieldBossAsync(string version, CancellationToken ct = default(CancellationToken)) { return _FieldBoss.Load(version, ct); }

		/// <summary>
		/// FieldResourceMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<FieldResourceMaster> FieldResource => _FieldResource;
		/// <summary>
		/// FieldResourceMasterリストを再ロードする
		/// </summary>
		private Task LoadFieldResourceAsync(string version, CancellationToken ct = default(CancellationToken)) { return _FieldResource.Load(version, ct); }

		/// <summary>
		/// LotteryRewardDisplayMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<LotteryRewardDisplayMaster> LotteryRewardDisplay => _LotteryRewardDisplay;
		/// <summary>
		/// LotteryRewardDisplayMasterリストを再ロードする
		/// </summary>
		private Task LoadLotteryRewardDisplayAsync(string version, CancellationToken ct = default(CancellationToken)) { return _LotteryRewardDisplay.Load(version, ct); }

		/// <summary>
		/// DramaMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<DramaMaster> Drama => _Drama;
		/// <summary>
		/// DramaMasterリストを再ロードする
		/// </summary>
		private Task LoadDramaAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Drama.Load(version, ct); }

		/// <summary>
		/// EffectiveTitleMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<EffectiveTitleMaster> EffectiveTitle => _EffectiveTitle;
		/// <summary>
		/// EffectiveTitleMasterリストを再ロードする
		/// </summary>
		private Task LoadEffectiveTitleAsync(string version, CancellationToken ct = default(CancellationToken)) { return _EffectiveTitle.Load(version, ct); }

		/// <summary>
		/// HintMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<HintMaster> Hint => _Hint;
		/// <summary>
		/// HintMasterリストを再ロードする
		/// </summary>
		private Task LoadHintAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Hint.Load(version, ct); }

		/// <summary>
		/// GalleryMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<GalleryMaster> Gallery => _Gallery;
		/// <summary>
		/// GalleryMasterリストを再ロードする
		/// </summary>
		private Task LoadGalleryAsync(string version, CancellationToken ct = default(CancellationToken)) { return _Gallery.Load(version, ct); }

		/// <summary>
		/// AllianceMissionMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<AllianceMissionMaster> AllianceMission => _AllianceMission;
		/// <summary>
		/// AllianceMissionMasterリストを再ロードする
		/// </summary>
		private Task LoadAllianceMissionAsync(string version, CancellationToken ct = default(CancellationToken)) { return _AllianceMission.Load(version, ct); }

		/// <summary>
		/// TroopsSkinMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<TroopsSkinMaster> TroopsSkin => _TroopsSkin;
		/// <summary>
		/// TroopsSkinMasterリストを再ロードする
		/// </summary>
		private Task LoadTroopsSkinAsync(string version, CancellationToken ct = default(CancellationToken)) { return _TroopsSkin.Load(version, ct); }

		/// <summary>
		/// EquipmentSuiteSymbolMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<EquipmentSuiteSymbolMaster> EquipmentSuiteSymbol => _EquipmentSuiteSymbol;
		/// <summary>
		/// EquipmentSuiteSymbolMasterリストを再ロードする
		/// </summary>
		private Task LoadEquipmentSuiteSymbolAsync(string version, CancellationToken ct = default(CancellationToken)) { return _EquipmentSuiteSymbol.Load(version, ct); }

		/// <summary>
		/// ExpeditionAreaGroupMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<ExpeditionAreaGroupMaster> ExpeditionAreaGroup => _ExpeditionAreaGroup;
		/// <summary>
		/// ExpeditionAreaGroupMasterリストを再ロードする
		/// </summary>
		private Task LoadExpeditionAreaGroupAsync(string version, CancellationToken ct = default(CancellationToken)) { return _ExpeditionAreaGroup.Load(version, ct); }

		/// <summary>
		/// ExpeditionDestinationMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<ExpeditionDestinationMaster> ExpeditionDestination => _ExpeditionDestination;
		/// <summary>
		/// ExpeditionDestinationMasterリストを再ロードする
		/// </summary>
		private Task LoadExpeditionDestinationAsync(string version, CancellationToken ct = default(CancellationToken)) { return _ExpeditionDestination.Load(version, ct); }

		/// <summary>
		/// NpcEmpireDisplayMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<NpcEmpireDisplayMaster> NpcEmpireDisplay => _NpcEmpireDisplay;
		/// <summary>
		/// NpcEmpireDisplayMasterリストを再ロードする
		/// </summary>
		private Task LoadNpcEmpireDisplayAsync(string version, CancellationToken ct = default(CancellationToken)) { return _NpcEmpireDisplay.Load(version, ct); }

		/// <summary>
		/// ValiantSkuGroupMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<ValiantSkuGroupMaster> ValiantSkuGroup => _ValiantSkuGroup;
		/// <summary>
		/// ValiantSkuGroupMasterリストを再ロードする
		/// </summary>
		private Task LoadValiantSkuGroupAsync(string version, CancellationToken ct = default(CancellationToken)) { return _ValiantSkuGroup.Load(version, ct); }

		/// <summary>
		/// ValiantCoreAbilityMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<ValiantCoreAbilityMaster> ValiantCoreAbility => _ValiantCoreAbility;
		/// <summary>
		/// ValiantCoreAbilityMasterリストを再ロードする
		/// </summary>
		private Task LoadValiantCoreAbilityAsync(string version, CancellationToken ct = default(CancellationToken)) { return _ValiantCoreAbility.Load(version, ct); }

		/// <summary>
		/// ValiantTemplateGradeAbilityMasterリスト
		/// </summary>
		public override WelneLio.Inventories.IInventory<ValiantTemplateGradeAbilityMaster> ValiantTemplateGradeAbility => _ValiantTemplateGradeAbility;
		/// <summary>
		/// ValiantTemplateGradeAbilityMasterリストを再ロードする
		/// </summary>
		private Task LoadValiantTemplateGradeAbilityAsync(string version, CancellationToken ct = default(CancellationToken)) { return _ValiantTemplateGradeAbility.Load(version, ct); }

		/// <summary>
		/// データロードが全て完了したか
		/// </summary>
		public bool IsLoadCompleted
		{
			// Starts false and becomes true only at the end of a LoadAllAsync overload that ran to
			// completion. ClearStorage and ClearMemory set it back to false. A failed or cancelled
			// load leaves the value unchanged, so a clear followed by a failed load reads false.
			get;
			// The private setter keeps every change inside this class: the ends of both
			// LoadAllAsync overloads, ClearStorage and ClearMemory.
			private set;
		}

		/// <summary>
		/// 全てのマスターデータをロードする
		/// </summary>
		/// <param name="versions">バージョン情報</param>
		/// <param name="ct">キャンセルトークン</param>
		public async Task LoadAllAsync(MasterVersion versions, CancellationToken ct = default(CancellationToken))
		{
			// The forty-four Load calls run while the argument list is built, in field order, so
			// all of them start before WhenAll waits, and none waits for another. Each gets its
			// own version string from versions and the shared ct. If any task faults or is
			// cancelled, WhenAll still waits for the rest, and the await then throws, skipping the
			// flag and hook below. A Load that throws synchronously stops the argument list there,
			// and later kinds never start. The final Task.CompletedTask is already finished and
			// adds a forty-fifth task without changing the outcome.
			await Task.WhenAll(
				LoadUniversalAllianceAsync(versions.UniversalAlliance, ct),
				LoadAllianceAsync(versions.Alliance, ct),
				LoadCrystalCastleAsync(versions.CrystalCastle, ct),
				LoadSkuItemExchangeAsync(versions.SkuItemExchange, ct),
				LoadSmallAsync(versions.Small, ct),
				LoadVipRankAsync(versions.VipRank, ct),
				LoadWorldAgeAsync(versions.WorldAge, ct),
				LoadBuildingAsync(versions.Building, ct),
				LoadCityPlaceAsync(versions.CityPlace, ct),
				LoadConsumableAsync(versions.Consumable, ct),
				LoadEquipmentAsync(versions.Equipment, ct),
				LoadLoginBonusAsync(versions.LoginBonus, ct),
				LoadEnhancerAsync(versions.Enhancer, ct),
				LoadMaterialAsync(versions.Material, ct),
				LoadSoldierAsync(versions.Soldier, ct),
				LoadValiantAsync(versions.Valiant, ct),
				LoadFirstSituationAsync(versions.FirstSituation, ct),
				LoadTerrainAsync(versions.Terrain, ct),
				LoadWorldAbilityAsync(versions.WorldAbility, ct),
				LoadCityWalkerAsync(versions.CityWalker, ct),
				LoadHelpAsync(versions.Help, ct),
				LoadHelpGroupAsync(versions.HelpGroup, ct),
				LoadEquipmentRecipeAsync(versions.EquipmentRecipe, ct),
				LoadEquipmentSeriesAsync(versions.EquipmentSeries, ct),
				LoadInstanceAbilityRedrawRecipeAsync(versions.InstanceAbilityRedrawRecipe, ct),
				LoadInstanceAbilityAdditionalRedrawRecipeAsync(versions.InstanceAbilityAdditionalRedrawRecipe, ct),
				LoadTreasureBoxAsync(versions.TreasureBox, ct),
				LoadAllianceGiftAsync(versions.AllianceGift, ct),
				LoadFieldBossAsync(versions.FieldBoss, ct),
				LoadFieldResourceAsync(versions.FieldResource, ct),
				LoadLotteryRewardDisplayAsync(versions.LotteryRewardDisplay, ct),
				LoadDramaAsync(versions.Drama, ct),
				LoadEffectiveTitleAsync(versions.EffectiveTitle, ct),
				LoadHintAsync(versions.Hint, ct),
				LoadGalleryAsync(versions.Gallery, ct),
				LoadAllianceMissionAsync(versions.AllianceMission, ct),
				LoadTroopsSkinAsync(versions.TroopsSkin, ct),
				LoadEquipmentSuiteSymbolAsync(versions.EquipmentSuiteSymbol, ct),
				LoadExpeditionAreaGroupAsync(versions.ExpeditionAreaGroup, ct),
				LoadExpeditionDestinationAsync(versions.ExpeditionDestination, ct),
				LoadNpcEmpireDisplayAsync(versions.NpcEmpireDisplay, ct),
				LoadValiantSkuGroupAsync(versions.ValiantSkuGroup, ct),
				LoadValiantCoreAbilityAsync(versions.ValiantCoreAbility, ct),
				LoadValiantTemplateGradeAbilityAsync(versions.ValiantTemplateGradeAbility, ct),
				Task.CompletedTask);
			// Set before the hook, so code run from OnLoadAllCompleted already sees the flag as
			// true.
			IsLoadCompleted = true;
			// Calls the private wrapper, which forwards to MasterRepository's OnLoadAllCompleted.
			// It runs once per successful LoadAllAsync, so two successful loads run it twice.
			OnLoadAllCompleted();
		}

		/// <summary>
		/// 全てのマスターデータをキューイングしてロードする
		/// </summary>
		/// <param name="versions">バージョン情報</param>
		/// <param name="concurrencyLimit">同時リクエスト最大数</param>
		/// <param name="ct">キャンセルトークン</param>
		public async Task LoadAllAsync(MasterVersion versions, int concurrencyLimit, CancellationToken ct = default(CancellationToken))
		{
			// Each load is wrapped in an AsyncAction lambda, so building the array starts nothing.
			// The queue invokes each action and passes its own token as ct_, and versions is
			// captured by the lambdas rather than read here. The parameter documentation gives
			// concurrencyLimit as the maximum number of simultaneous requests. With 4, that means
			// at most four of the forty-four kinds at once, against all forty-four in the other
			// overload. The array follows field order.
			var queue = new TaskQueue(new AsyncAction[] { new AsyncAction(ct_ => LoadUniversalAllianceAsync(versions.UniversalAlliance, ct_)), new AsyncAction(ct_ => LoadAllianceAsync(versions.Alliance, ct_)), new AsyncAction(ct_ => LoadCrystalCastleAsync(versions.CrystalCastle, ct_)), new AsyncAction(ct_ => LoadSkuItemExchangeAsync(versions.SkuItemExchange, ct_)), new AsyncAction(ct_ => LoadSmallAsync(versions.Small, ct_)), new AsyncAction(ct_ => LoadVipRankAsync(versions.VipRank, ct_)), new AsyncAction(ct_ => LoadWorldAgeAsync(versions.WorldAge, ct_)), new AsyncAction(ct_ => LoadBuildingAsync(versions.Building, ct_)), new AsyncAction(ct_ => LoadCityPlaceAsync(versions.CityPlace, ct_)), new AsyncAction(ct_ => LoadConsumableAsync(versions.Consumable, ct_)), new AsyncAction(ct_ => LoadEquipmentAsync(versions.Equipment, ct_)), new AsyncAction(ct_ => LoadLoginBonusAsync(versions.LoginBonus, ct_)), new AsyncAction(ct_ => LoadEnhancerAsync(versions.Enhancer, ct_)), new AsyncAction(ct_ => LoadMaterialAsync(versions.Material, ct_)), new AsyncAction(ct_ => LoadSoldierAsync(versions.Soldier, ct_)), new AsyncAction(ct_ => LoadValiantAsync(versions.Valiant, ct_)), new AsyncAction(ct_ => LoadFirstSituationAsync(versions.FirstSituation, ct_)), new AsyncAction(ct_ => LoadTerrainAsync(versions.Terrain, ct_)), new AsyncAction(ct_ => LoadWorldAbilityAsync(versions.WorldAbility, ct_)), new AsyncAction(ct_ => LoadCityWalkerAsync(versions.CityWalker, ct_)), new AsyncAction(ct_ => LoadHelpAsync(versions.Help, ct_)), new AsyncAction(ct_ => LoadHelpGroupAsync(versions.HelpGroup, ct_)), new AsyncAction(ct_ => LoadEquipmentRecipeAsync(versions.EquipmentRecipe, ct_)), new AsyncAction(ct_ => LoadEquipmentSeriesAsync(versions.EquipmentSeries, ct_)), new AsyncAction(ct_ => LoadInstanceAbilityRedrawRecipeAsync(versions.InstanceAbilityRedrawRecipe, ct_)), new AsyncAction(ct_ => LoadInstanceAbilityAdditionalRedrawRecipeAsync(versions.InstanceAbilityAdditionalRedrawRecipe, ct_)), new AsyncAction(ct_ => LoadTreasureBoxAsync(versions.TreasureBox, ct_)), new AsyncAction(ct_ => LoadAllianceGiftAsync(versions.AllianceGift, ct_)), new AsyncAction(ct_ => LoadFieldBossAsync(versions.FieldBoss, ct_)), new AsyncAction(ct_ => LoadFieldResourceAsync(versions.FieldResource, ct_)), new AsyncAction(ct_ => LoadLotteryRewardDisplayAsync(versions.LotteryRewardDisplay, ct_)), new AsyncAction(ct_ => LoadDramaAsync(versions.Drama, ct_)), new AsyncAction(ct_ => LoadEffectiveTitleAsync(versions.EffectiveTitle, ct_)), new AsyncAction(ct_ => LoadHintAsync(versions.Hint, ct_)), new AsyncAction(ct_ => LoadGalleryAsync(versions.Gallery, ct_)), new AsyncAction(ct_ => LoadAllianceMissionAsync(versions.AllianceMission, ct_)), new AsyncAction(ct_ => LoadTroopsSkinAsync(versions.TroopsSkin, ct_)), new AsyncAction(ct_ => LoadEquipmentSuiteSymbolAsync(versions.EquipmentSuiteSymbol, ct_)), new AsyncAction(ct_ => LoadExpeditionAreaGroupAsync(versions.ExpeditionAreaGroup, ct_)), new AsyncAction(ct_ => LoadExpeditionDestinationAsync(versions.ExpeditionDestination, ct_)), new AsyncAction(ct_ => LoadNpcEmpireDisplayAsync(versions.NpcEmpireDisplay, ct_)), new AsyncAction(ct_ => LoadValiantSkuGroupAsync(versions.ValiantSkuGroup, ct_)), new AsyncAction(ct_ => LoadValiantCoreAbilityAsync(versions.ValiantCoreAbility, ct_)), new AsyncAction(ct_ => LoadValiantTemplateGradeAbilityAsync(versions.ValiantTemplateGradeAbility, ct_)) }, concurrencyLimit);
			// Run receives ct, while the actions get their tokens from the queue through ct_. If
			// Run throws, the flag and hook below are skipped, just as in the WhenAll overload.
			await queue.Run(ct);
			// Both overloads end with the same two steps, so callers see the same completion
			// behaviour whichever one they use.
			IsLoadCompleted = true;
			OnLoadAllCompleted();
		}

		/// <summary>
		/// 全てのマスターデータのロードが完了した時に呼ばれます
		/// </summary>
		private void OnLoadAllCompleted() { base.OnLoadAllCompleted(); }
		#endregion

		/// <summary>
		/// キャッシュを削除する
		/// </summary>
		public void ClearStorage()
		{
			// Calls each manager's ClearStorage in field order. It does not call ClearMemory on
			// the managers and calls no base hook, unlike ClearMemory below. If one manager
			// throws, the managers after it are not cleared and the flag is not reset.
			_UniversalAlliance.ClearStorage();
			_Alliance.ClearStorage();
			_CrystalCastle.ClearStorage();
			_SkuItemExchange.ClearStorage();
			_Small.ClearStorage();
			_VipRank.ClearStorage();
			_WorldAge.ClearStorage();
			_Building.ClearStorage();
			_CityPlace.ClearStorage();
			_Consumable.ClearStorage();
			_Equipment.ClearStorage();
			_LoginBonus.ClearStorage();
			_Enhancer.ClearStorage();
			_Material.ClearStorage();
			_Soldier.ClearStorage();
			_Valiant.ClearStorage();
			_FirstSituation.ClearStorage();
			_Terrain.ClearStorage();
			_WorldAbility.ClearStorage();
			_CityWalker.ClearStorage();
			_Help.ClearStorage();
			_HelpGroup.ClearStorage();
			_EquipmentRecipe.ClearStorage();
			_EquipmentSeries.ClearStorage();
			_InstanceAbilityRedrawRecipe.ClearStorage();
			_InstanceAbilityAdditionalRedrawRecipe.ClearStorage();
			_TreasureBox.ClearStorage();
			_AllianceGift.ClearStorage();
			_FieldBoss.ClearStorage();
			_FieldResource.ClearStorage();
			_LotteryRewardDisplay.ClearStorage();
			_Drama.ClearStorage();
			_EffectiveTitle.ClearStorage();
			_Hint.ClearStorage();
			_Gallery.ClearStorage();
			_AllianceMission.ClearStorage();
			_TroopsSkin.ClearStorage();
			_EquipmentSuiteSymbol.ClearStorage();
			_ExpeditionAreaGroup.ClearStorage();
			_ExpeditionDestination.ClearStorage();
			_NpcEmpireDisplay.ClearStorage();
			_ValiantSkuGroup.ClearStorage();
			_ValiantCoreAbility.ClearStorage();
			_ValiantTemplateGradeAbility.ClearStorage();
			// Reset only after every manager has been cleared. LoadAllAsync has to run again
			// before the flag reads true.
			IsLoadCompleted = false;
		}

		/// <summary>
		/// メモリデータを削除する
		/// </summary>
		public void ClearMemory()
		{
			// Walks all forty-four managers in the same order as ClearStorage, but calls
			// ClearMemory. Neither public method calls the other, so clearing both storage and
			// memory takes two calls.
			_UniversalAlliance.ClearMemory();
			_Alliance.ClearMemory();
			_CrystalCastle.ClearMemory();
			_SkuItemExchange.ClearMemory();
			_Small.ClearMemory();
			_VipRank.ClearMemory();
			_WorldAge.ClearMemory();
			_Building.ClearMemory();
			_CityPlace.ClearMemory();
			_Consumable.ClearMemory();
			_Equipment.ClearMemory();
			_LoginBonus.ClearMemory();
			_Enhancer.ClearMemory();
			_Material.ClearMemory();
			_Soldier.ClearMemory();
			_Valiant.ClearMemory();
			_FirstSituation.ClearMemory();
			_Terrain.ClearMemory();
			_WorldAbility.ClearMemory();
			_CityWalker.ClearMemory();
			_Help.ClearMemory();
			_HelpGroup.ClearMemory();
			_EquipmentRecipe.ClearMemory();
			_EquipmentSeries.ClearMemory();
			_InstanceAbilityRedrawRecipe.ClearMemory();
			_InstanceAbilityAdditionalRedrawRecipe.ClearMemory();
			_TreasureBox.ClearMemory();
			_AllianceGift.ClearMemory();
			_FieldBoss.ClearMemory();
			_FieldResource.ClearMemory();
			_LotteryRewardDisplay.ClearMemory();
			_Drama.ClearMemory();
			_EffectiveTitle.ClearMemory();
			_Hint.ClearMemory();
			_Gallery.ClearMemory();
			_AllianceMission.ClearMemory();
			_TroopsSkin.ClearMemory();
			_EquipmentSuiteSymbol.ClearMemory();
			_ExpeditionAreaGroup.ClearMemory();
			_ExpeditionDestination.ClearMemory();
			_NpcEmpireDisplay.ClearMemory();
			_ValiantSkuGroup.ClearMemory();
			_ValiantCoreAbility.ClearMemory();
			_ValiantTemplateGradeAbility.ClearMemory();
			// Reset before the hook, so OnAfterClearMemory sees the flag as false.
			IsLoadCompleted = false;
			// Private wrapper that forwards to MasterRepository's OnAfterClearMemory. Within this
			// class it is reached only from here, and only once every manager has been cleared
			// without throwing.
			OnAfterClearMemory();
		}

		/// <summary>
		/// ClearMemory()が呼ばれた時に呼ばれます
		/// </summary>
		private void OnAfterClearMemory() { base.OnAfterClearMemory(); }
		#endregion

		#region With
		/// <summary>
		/// Binds every dependent item in the array to this repository and returns the same array,
		/// not a copy, so the constructors can wrap their arguments inline. T is unconstrained, and
		/// elements that do not implement IDependent&lt;MasterRepository&gt; are left alone.
		/// Example: for an array of three items where two implement the interface, SetRepository is
		/// called twice and the same reference comes back.
		/// </summary>
		private T[] With<T>(T[] items)
		{
			// An empty array returns at once with no calls. A null array throws
			// NullReferenceException here, before anything is bound.
			foreach (var item in items)
			{
				// The as test yields null for null elements and for items of other types, so both
				// are skipped instead of throwing.
				var dependent = item as IDependent<MasterRepository>;
				// Called once per dependent item per With call. Running With twice on the same
				// array sets the repository twice, both times to this instance.
				if (dependent != null) dependent.SetRepository(this);
			}
			// Returning the input lets a call site nest With inside new CacheManager<T>(...)
			// without a temporary variable.
			return items;
		}

		/// <summary>
		/// Single-item overload, chosen when the argument is not an array. With an array argument,
		/// the T[] overload above is more specific and wins.
		/// </summary>
		private T With<T>(T item)
		{
			// A null item yields null from as, so nothing is called and null is returned
			// unchanged.
			var dependent = item as IDependent<MasterRepository>;
			if (dependent != null) dependent.SetRepository(this);
			// Returns the argument itself, so the caller gets back the reference it passed in.
			return item;
		}
		#endregion
	}

}
