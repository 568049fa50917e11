/*
 * Holds 44 string values, one per named property, and exposes them both by name and by record
 * index through IRecordAccessor. The static constructor registers the field layout with
 * TypeRepository, pairing each property with a snake_case key and an index from 0 to 43. Get, Set
 * and the full constructor use those same indices, so all four must list fields in one order. No
 * field is numeric, so the IRecordNumberAccessor members return a default Number or discard the
 * value. Equality compares all 44 strings by value, and Latest builds an instance with every
 * property set to one shared value.
 */
using System;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels {		
	///<summary>
	///マスターバージョン
	///</summary>
	public class MasterVersion : IRecordAccessor, IRecordNumberAccessor, IEquatable<MasterVersion>
	{
		/// <summary>
		/// Each of these 44 properties is a plain string that may be null. Its place in this list
		/// is its record index, from Small at 0 to NpcEmpireDisplay at 43, the same index used by
		/// the registration, Get, Set and the full constructor.
		/// </summary>
		public string Small { get; set; }
		public string Building { get; set; }
		public string CityPlace { get; set; }
		public string Consumable { get; set; }
		public string Equipment { get; set; }
		public string EquipmentRecipe { get; set; }
		public string EquipmentSeries { get; set; }
		public string Enhancer { get; set; }
		public string Material { get; set; }
		public string TreasureBox { get; set; }
		public string Soldier { get; set; }
		public string Valiant { get; set; }
		public string FirstSituation { get; set; }
		public string Terrain { get; set; }
		public string WorldAbility { get; set; }
		public string CityWalker { get; set; }
		public string Help { get; set; }
		public string HelpGroup { get; set; }
		public string LoginBonus { get; set; }
		public string AllianceGift { get; set; }
		public string FieldBoss { get; set; }
		public string FieldResource { get; set; }
		public string LotteryRewardDisplay { get; set; }
		public string Drama { get; set; }
		public string EffectiveTitle { get; set; }
		public string Hint { get; set; }
		public string InstanceAbilityRedrawRecipe { get; set; }
		public string InstanceAbilityAdditionalRedrawRecipe { get; set; }
		public string AllianceMission { get; set; }
		public string UniversalAlliance { get; set; }
		public string Alliance { get; set; }
		public string ValiantTemplateGradeAbility { get; set; }
		public string ValiantCoreAbility { get; set; }
		public string VipRank { get; set; }
		public string Gallery { get; set; }
		public string CrystalCastle { get; set; }
		public string TroopsSkin { get; set; }
		public string WorldAge { get; set; }
		public string EquipmentSuiteSymbol { get; set; }
		public string ExpeditionAreaGroup { get; set; }
		public string ExpeditionDestination { get; set; }
		public string SkuItemExchange { get; set; }
		public string ValiantSkuGroup { get; set; }
		public string NpcEmpireDisplay { get; set; }


		/// <summary>
		/// Leaves every property null. The factory lambda passed to TypeRepository.Register calls
		/// this constructor, so registered creation yields an instance whose 44 properties are all
		/// null until assigned.
		/// </summary>
		public MasterVersion()
		{
		}

		/// <summary>
		/// Takes the 44 values in record-index order, not the order used by GetHashCode, Equals or
		/// Latest. Every parameter is a string, so swapping two arguments still compiles and stores
		/// values under the wrong properties.
		/// </summary>
		public MasterVersion(string small, string building, string cityPlace, string consumable, string equipment, string equipmentRecipe, string equipmentSeries, string enhancer, string material, string treasureBox, string soldier, string valiant, string firstSituation, string terrain, string worldAbility, string cityWalker, string help, string helpGroup, string loginBonus, string allianceGift, string fieldBoss, string fieldResource, string lotteryRewardDisplay, string drama, string effectiveTitle, string hint, string instanceAbilityRedrawRecipe, string instanceAbilityAdditionalRedrawRecipe, string allianceMission, string universalAlliance, string alliance, string valiantTemplateGradeAbility, string valiantCoreAbility, string vipRank, string gallery, string crystalCastle, string troopsSkin, string worldAge, string equipmentSuiteSymbol, string expeditionAreaGroup, string expeditionDestination, string skuItemExchange, string valiantSkuGroup, string npcEmpireDisplay)
		{
			// Assignments go straight to the auto-properties with no null checks, so null
			// arguments are stored as null.
			this.Small = small;
			this.Building = building;
			this.CityPlace = cityPlace;
			this.Consumable = consumable;
			this.Equipment = equipment;
			this.EquipmentRecipe = equipmentRecipe;
			this.EquipmentSeries = equipmentSeries;
			this.Enhancer = enhancer;
			this.Material = material;
			this.TreasureBox = treasureBox;
			this.Soldier = soldier;
			this.Valiant = valiant;
			this.FirstSituation = firstSituation;
			this.Terrain = terrain;
			this.WorldAbility = worldAbility;
			this.CityWalker = cityWalker;
			this.Help = help;
			this.HelpGroup = helpGroup;
			this.LoginBonus = loginBonus;
			this.AllianceGift = allianceGift;
			this.FieldBoss = fieldBoss;
			this.FieldResource = fieldResource;
			this.LotteryRewardDisplay = lotteryRewardDisplay;
			this.Drama = drama;
			this.EffectiveTitle = effectiveTitle;
			this.Hint = hint;
			this.InstanceAbilityRedrawRecipe = instanceAbilityRedrawRecipe;
			this.InstanceAbilityAdditionalRedrawRecipe = instanceAbilityAdditionalRedrawRecipe;
			this.AllianceMission = allianceMission;
			this.UniversalAlliance = universalAlliance;
			this.Alliance = alliance;
			this.ValiantTemplateGradeAbility = valiantTemplateGradeAbility;
			this.ValiantCoreAbility = valiantCoreAbility;
			this.VipRank = vipRank;
			this.Gallery = gallery;
			this.CrystalCastle = crystalCastle;
			this.TroopsSkin = troopsSkin;
			this.WorldAge = worldAge;
			this.EquipmentSuiteSymbol = equipmentSuiteSymbol;
			this.ExpeditionAreaGroup = expeditionAreaGroup;
			this.ExpeditionDestination = expeditionDestination;
			this.SkuItemExchange = skuItemExchange;
			this.ValiantSkuGroup = valiantSkuGroup;
			this.NpcEmpireDisplay = npcEmpireDisplay;
		}

			
		/// <summary>
		/// The runtime runs this static constructor once, before the first instance is created or
		/// any static member such as Latest is used. The layout is therefore registered before any
		/// MasterVersion exists.
		/// </summary>
		static MasterVersion()
		{
			// Each RecordFieldInfo gives the property's type, its snake_case key, its index and a
			// flag. In the other record types here, that flag is true exactly for the indices
			// their GetNumber handles; here it is false for all 44 because none is numeric. Adding
			// a property means adding an entry with the next index, 44, plus matching cases in Get
			// and Set.
			TypeRepository.Register(typeof(MasterVersion), new ComplexTypeInfo(typeof(MasterVersion), new[] {new RecordFieldInfo(typeof(string), "small", 0, false), new RecordFieldInfo(typeof(string), "building", 1, false), new RecordFieldInfo(typeof(string), "city_place", 2, false), new RecordFieldInfo(typeof(string), "consumable", 3, false), new RecordFieldInfo(typeof(string), "equipment", 4, false), new RecordFieldInfo(typeof(string), "equipment_recipe", 5, false), new RecordFieldInfo(typeof(string), "equipment_series", 6, false), new RecordFieldInfo(typeof(string), "enhancer", 7, false), new RecordFieldInfo(typeof(string), "material", 8, false), new RecordFieldInfo(typeof(string), "treasure_box", 9, false), new RecordFieldInfo(typeof(string), "soldier", 10, false), new RecordFieldInfo(typeof(string), "valiant", 11, false), new RecordFieldInfo(typeof(string), "first_situation", 12, false), new RecordFieldInfo(typeof(string), "terrain", 13, false), new RecordFieldInfo(typeof(string), "world_ability", 14, false), new RecordFieldInfo(typeof(string), "city_walker", 15, false), new RecordFieldInfo(typeof(string), "help", 16, false), new RecordFieldInfo(typeof(string), "help_group", 17, false), new RecordFieldInfo(typeof(string), "login_bonus", 18, false), new RecordFieldInfo(typeof(string), "alliance_gift", 19, false), new RecordFieldInfo(typeof(string), "field_boss", 20, false), new RecordFieldInfo(typeof(string), "field_resource", 21, false), new RecordFieldInfo(typeof(string), "lottery_reward_display", 22, false), new RecordFieldInfo(typeof(string), "drama", 23, false), new RecordFieldInfo(typeof(string), "effective_title", 24, false), new RecordFieldInfo(typeof(string), "hint", 25, false), new RecordFieldInfo(typeof(string), "instance_ability_redraw_recipe", 26, false), new RecordFieldInfo(typeof(string), "instance_ability_additional_redraw_recipe", 27, false), new RecordFieldInfo(typeof(string), "alliance_mission", 28, false), new RecordFieldInfo(typeof(string), "universal_alliance", 29, false), new RecordFieldInfo(typeof(string), "alliance", 30, false), new RecordFieldInfo(typeof(string), "valiant_template_grade_ability", 31, false), new RecordFieldInfo(typeof(string), "valiant_core_ability", 32, false), new RecordFieldInfo(typeof(string), "vip_rank", 33, false), new RecordFieldInfo(typeof(string), "gallery", 34, false), new RecordFieldInfo(typeof(string), "crystal_castle", 35, false), new RecordFieldInfo(typeof(string), "troops_skin", 36, false), new RecordFieldInfo(typeof(string), "world_age", 37, false), new RecordFieldInfo(typeof(string), "equipment_suite_symbol", 38, false), new RecordFieldInfo(typeof(string), "expedition_area_group", 39, false), new RecordFieldInfo(typeof(string), "expedition_destination", 40, false), new RecordFieldInfo(typeof(string), "sku_item_exchange", 41, false), new RecordFieldInfo(typeof(string), "valiant_sku_group", 42, false), new RecordFieldInfo(typeof(string), "npc_empire_display", 43, false)}, 553598539, () => new MasterVersion(), null));
		}

		/// <summary>
		/// Reads a property by record index, so this switch must stay in step with the indices
		/// registered above. Values come back as object, and a property that was never set returns
		/// null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0 : return Small;
				case 1 : return Building;
				case 2 : return CityPlace;
				case 3 : return Consumable;
				case 4 : return Equipment;
				case 5 : return EquipmentRecipe;
				case 6 : return EquipmentSeries;
				case 7 : return Enhancer;
				case 8 : return Material;
				case 9 : return TreasureBox;
				case 10 : return Soldier;
				case 11 : return Valiant;
				case 12 : return FirstSituation;
				case 13 : return Terrain;
				case 14 : return WorldAbility;
				case 15 : return CityWalker;
				case 16 : return Help;
				case 17 : return HelpGroup;
				case 18 : return LoginBonus;
				case 19 : return AllianceGift;
				case 20 : return FieldBoss;
				case 21 : return FieldResource;
				case 22 : return LotteryRewardDisplay;
				case 23 : return Drama;
				case 24 : return EffectiveTitle;
				case 25 : return Hint;
				case 26 : return InstanceAbilityRedrawRecipe;
				case 27 : return InstanceAbilityAdditionalRedrawRecipe;
				case 28 : return AllianceMission;
				case 29 : return UniversalAlliance;
				case 30 : return Alliance;
				case 31 : return ValiantTemplateGradeAbility;
				case 32 : return ValiantCoreAbility;
				case 33 : return VipRank;
				case 34 : return Gallery;
				case 35 : return CrystalCastle;
				case 36 : return TroopsSkin;
				case 37 : return WorldAge;
				case 38 : return EquipmentSuiteSymbol;
				case 39 : return ExpeditionAreaGroup;
				case 40 : return ExpeditionDestination;
				case 41 : return SkuItemExchange;
				case 42 : return ValiantSkuGroup;
				case 43 : return NpcEmpireDisplay;
				// Any index outside 0 to 43, including a negative one, yields null instead of
				// throwing. A caller therefore cannot tell an unknown index from a null property.
				default: return null;
			}
		}
		
		/// <summary>
		/// No property is numeric, so every index, valid or not, produces a default-constructed
		/// Number.
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return new Number();
			}
		}
		
		/// <summary>
		/// Writes a property by record index. The cast accepts a string or null; any other object
		/// type throws InvalidCastException and leaves the property unchanged. An index outside 0
		/// to 43 matches no case and is ignored without error.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0 : Small = (string)value; break;
				case 1 : Building = (string)value; break;
				case 2 : CityPlace = (string)value; break;
				case 3 : Consumable = (string)value; break;
				case 4 : Equipment = (string)value; break;
				case 5 : EquipmentRecipe = (string)value; break;
				case 6 : EquipmentSeries = (string)value; break;
				case 7 : Enhancer = (string)value; break;
				case 8 : Material = (string)value; break;
				case 9 : TreasureBox = (string)value; break;
				case 10 : Soldier = (string)value; break;
				case 11 : Valiant = (string)value; break;
				case 12 : FirstSituation = (string)value; break;
				case 13 : Terrain = (string)value; break;
				case 14 : WorldAbility = (string)value; break;
				case 15 : CityWalker = (string)value; break;
				case 16 : Help = (string)value; break;
				case 17 : HelpGroup = (string)value; break;
				case 18 : LoginBonus = (string)value; break;
				case 19 : AllianceGift = (string)value; break;
				case 20 : FieldBoss = (string)value; break;
				case 21 : FieldResource = (string)value; break;
				case 22 : LotteryRewardDisplay = (string)value; break;
				case 23 : Drama = (string)value; break;
				case 24 : EffectiveTitle = (string)value; break;
				case 25 : Hint = (string)value; break;
				case 26 : InstanceAbilityRedrawRecipe = (string)value; break;
				case 27 : InstanceAbilityAdditionalRedrawRecipe = (string)value; break;
				case 28 : AllianceMission = (string)value; break;
				case 29 : UniversalAlliance = (string)value; break;
				case 30 : Alliance = (string)value; break;
				case 31 : ValiantTemplateGradeAbility = (string)value; break;
				case 32 : ValiantCoreAbility = (string)value; break;
				case 33 : VipRank = (string)value; break;
				case 34 : Gallery = (string)value; break;
				case 35 : CrystalCastle = (string)value; break;
				case 36 : TroopsSkin = (string)value; break;
				case 37 : WorldAge = (string)value; break;
				case 38 : EquipmentSuiteSymbol = (string)value; break;
				case 39 : ExpeditionAreaGroup = (string)value; break;
				case 40 : ExpeditionDestination = (string)value; break;
				case 41 : SkuItemExchange = (string)value; break;
				case 42 : ValiantSkuGroup = (string)value; break;
				case 43 : NpcEmpireDisplay = (string)value; break;
			}
		}
		
		/// <summary>
		/// The switch is empty, so numeric writes are accepted for any index and discarded, since
		/// no property takes a Number.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
			}
		}
		
		/// <summary>
		/// Combines the hashes of the non-null properties with XOR, so the result does not depend
		/// on the order they are visited in. Null properties add nothing. Two identical values
		/// cancel, and swapping values between two properties leaves the hash unchanged. Equal
		/// strings hash alike within one process, so instances that Equals treats as equal always
		/// get the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			var r = 0;
			if(this.UniversalAlliance != null) r ^= this.UniversalAlliance.GetHashCode();
			if(this.Alliance != null) r ^= this.Alliance.GetHashCode();
			if(this.CrystalCastle != null) r ^= this.CrystalCastle.GetHashCode();
			if(this.SkuItemExchange != null) r ^= this.SkuItemExchange.GetHashCode();
			if(this.Small != null) r ^= this.Small.GetHashCode();
			if(this.VipRank != null) r ^= this.VipRank.GetHashCode();
			if(this.WorldAge != null) r ^= this.WorldAge.GetHashCode();
			if(this.Building != null) r ^= this.Building.GetHashCode();
			if(this.CityPlace != null) r ^= this.CityPlace.GetHashCode();
			if(this.Consumable != null) r ^= this.Consumable.GetHashCode();
			if(this.Equipment != null) r ^= this.Equipment.GetHashCode();
			if(this.LoginBonus != null) r ^= this.LoginBonus.GetHashCode();
			if(this.Enhancer != null) r ^= this.Enhancer.GetHashCode();
			if(this.Material != null) r ^= this.Material.GetHashCode();
			if(this.Soldier != null) r ^= this.Soldier.GetHashCode();
			if(this.Valiant != null) r ^= this.Valiant.GetHashCode();
			if(this.FirstSituation != null) r ^= this.FirstSituation.GetHashCode();
			if(this.Terrain != null) r ^= this.Terrain.GetHashCode();
			if(this.WorldAbility != null) r ^= this.WorldAbility.GetHashCode();
			if(this.CityWalker != null) r ^= this.CityWalker.GetHashCode();
			if(this.Help != null) r ^= this.Help.GetHashCode();
			if(this.HelpGroup != null) r ^= this.HelpGroup.GetHashCode();
			if(this.EquipmentRecipe != null) r ^= this.EquipmentRecipe.GetHashCode();
			if(this.EquipmentSeries != null) r ^= this.EquipmentSeries.GetHashCode();
			if(this.InstanceAbilityRedrawRecipe != null) r ^= this.InstanceAbilityRedrawRecipe.GetHashCode();
			if(this.InstanceAbilityAdditionalRedrawRecipe != null) r ^= this.InstanceAbilityAdditionalRedrawRecipe.GetHashCode();
			if(this.TreasureBox != null) r ^= this.TreasureBox.GetHashCode();
			if(this.AllianceGift != null) r ^= this.AllianceGift.GetHashCode();
			if(this.FieldBoss != null) r ^= this.FieldBoss.GetHashCode();
			if(this.FieldResource != null) r ^= this.FieldResource.GetHashCode();
			if(this.LotteryRewardDisplay != null) r ^= this.LotteryRewardDisplay.GetHashCode();
			if(this.Drama != null) r ^= this.Drama.GetHashCode();
			if(this.EffectiveTitle != null) r ^= this.EffectiveTitle.GetHashCode();
			if(this.Hint != null) r ^= this.Hint.GetHashCode();
			if(this.Gallery != null) r ^= this.Gallery.GetHashCode();
			if(this.AllianceMission != null) r ^= this.AllianceMission.GetHashCode();
			if(this.TroopsSkin != null) r ^= this.TroopsSkin.GetHashCode();
			if(this.EquipmentSuiteSymbol != null) r ^= this.EquipmentSuiteSymbol.GetHashCode();
			if(this.ExpeditionAreaGroup != null) r ^= this.ExpeditionAreaGroup.GetHashCode();
			if(this.ExpeditionDestination != null) r ^= this.ExpeditionDestination.GetHashCode();
			if(this.NpcEmpireDisplay != null) r ^= this.NpcEmpireDisplay.GetHashCode();
			if(this.ValiantSkuGroup != null) r ^= this.ValiantSkuGroup.GetHashCode();
			if(this.ValiantCoreAbility != null) r ^= this.ValiantCoreAbility.GetHashCode();
			if(this.ValiantTemplateGradeAbility != null) r ^= this.ValiantTemplateGradeAbility.GetHashCode();
			// When every property is null, no term is applied and the result is 0, the same value
			// Latest produces.
			return r;
		}

		/// <summary>
		/// Overrides object equality. The as cast turns null and non-MasterVersion arguments into a
		/// false result before the typed overload runs.
		/// </summary>
		public override bool Equals(Object obj)
		{
			MasterVersion data = obj as MasterVersion;
			if(data == null) return false;
			return this.Equals(data);
		}

		/// <summary>
		/// Typed overload for IEquatable. A null argument returns false, so an instance never
		/// equals null.
		/// </summary>
		public bool Equals(MasterVersion other)
		{
			if(other == null) return false;
			// String == compares contents ordinally, and two nulls compare equal, so a null
			// property matches only null. The && chain stops at the first mismatching pair. A new
			// property must go here and into GetHashCode together, because a property that is
			// hashed but not compared would let equal instances hash differently.
			return (this.UniversalAlliance == other.UniversalAlliance) && (this.Alliance == other.Alliance) && (this.CrystalCastle == other.CrystalCastle) && (this.SkuItemExchange == other.SkuItemExchange) && (this.Small == other.Small) && (this.VipRank == other.VipRank) && (this.WorldAge == other.WorldAge) && (this.Building == other.Building) && (this.CityPlace == other.CityPlace) && (this.Consumable == other.Consumable) && (this.Equipment == other.Equipment) && (this.LoginBonus == other.LoginBonus) && (this.Enhancer == other.Enhancer) && (this.Material == other.Material) && (this.Soldier == other.Soldier) && (this.Valiant == other.Valiant) && (this.FirstSituation == other.FirstSituation) && (this.Terrain == other.Terrain) && (this.WorldAbility == other.WorldAbility) && (this.CityWalker == other.CityWalker) && (this.Help == other.Help) && (this.HelpGroup == other.HelpGroup) && (this.EquipmentRecipe == other.EquipmentRecipe) && (this.EquipmentSeries == other.EquipmentSeries) && (this.InstanceAbilityRedrawRecipe == other.InstanceAbilityRedrawRecipe) && (this.InstanceAbilityAdditionalRedrawRecipe == other.InstanceAbilityAdditionalRedrawRecipe) && (this.TreasureBox == other.TreasureBox) && (this.AllianceGift == other.AllianceGift) && (this.FieldBoss == other.FieldBoss) && (this.FieldResource == other.FieldResource) && (this.LotteryRewardDisplay == other.LotteryRewardDisplay) && (this.Drama == other.Drama) && (this.EffectiveTitle == other.EffectiveTitle) && (this.Hint == other.Hint) && (this.Gallery == other.Gallery) && (this.AllianceMission == other.AllianceMission) && (this.TroopsSkin == other.TroopsSkin) && (this.EquipmentSuiteSymbol == other.EquipmentSuiteSymbol) && (this.ExpeditionAreaGroup == other.ExpeditionAreaGroup) && (this.ExpeditionDestination == other.ExpeditionDestination) && (this.NpcEmpireDisplay == other.NpcEmpireDisplay) && (this.ValiantSkuGroup == other.ValiantSkuGroup) && (this.ValiantCoreAbility == other.ValiantCoreAbility) && (this.ValiantTemplateGradeAbility == other.ValiantTemplateGradeAbility);
		}

		/// <summary>
		/// Each read builds a new instance, so callers can modify the result without affecting
		/// later reads.
		/// </summary>
		public static MasterVersion Latest {
			get {
				// Every property gets this one local, so all 44 hold the same reference. Two
				// Latest results compare equal, and the 44 identical hashes cancel in pairs under
				// XOR to give 0.
				var empty = "";
				// The initializer runs the parameterless constructor first, then assigns the
				// properties in GetHashCode order instead of record-index order.
				return new MasterVersion { UniversalAlliance = empty, Alliance = empty, CrystalCastle = empty, SkuItemExchange = empty, Small = empty, VipRank = empty, WorldAge = empty, Building = empty, CityPlace = empty, Consumable = empty, Equipment = empty, LoginBonus = empty, Enhancer = empty, Material = empty, Soldier = empty, Valiant = empty, FirstSituation = empty, Terrain = empty, WorldAbility = empty, CityWalker = empty, Help = empty, HelpGroup = empty, EquipmentRecipe = empty, EquipmentSeries = empty, InstanceAbilityRedrawRecipe = empty, InstanceAbilityAdditionalRedrawRecipe = empty, TreasureBox = empty, AllianceGift = empty, FieldBoss = empty, FieldResource = empty, LotteryRewardDisplay = empty, Drama = empty, EffectiveTitle = empty, Hint = empty, Gallery = empty, AllianceMission = empty, TroopsSkin = empty, EquipmentSuiteSymbol = empty, ExpeditionAreaGroup = empty, ExpeditionDestination = empty, NpcEmpireDisplay = empty, ValiantSkuGroup = empty, ValiantCoreAbility = empty, ValiantTemplateGradeAbility = empty };
			}
		}
	}
}
