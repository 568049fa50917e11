/*
 * Carries 32 string values, from Small to VipRank, and compares instances by value. The static
 * constructor registers every string under a snake_case name and an index from 0 to 31. Get and
 * Set map the same indexes to the same properties, so a generic reader can fill an instance
 * created through New field by field. Equals and GetHashCode both cover all 32 properties, so two
 * instances match only when every field matches. Latest builds an instance with one shared value
 * in every field.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;


namespace Belsavio.DataModels
{
	public class MasterVersion : IRecordAccessor
{
	/// <summary>
	/// Leaves all 32 properties null until they are filled through Set or the property setters.
	/// </summary>
	public MasterVersion()
	{
	}

	/// <summary>
	/// Assigns each parameter straight to its property, in the order the registration lists them.
	/// Strings are immutable, so no cloning is done here, unlike the array fields of the other
	/// masters. A new field must be added in eight places together: this constructor, the copy
	/// constructor, the registration, Get, Set, Equals, GetHashCode and Latest.
	/// </summary>
	public MasterVersion(string small, string building, string cityPlace, string consumable, string equipment, string equipmentRecipe, string equipmentSeries, string enhancer, string material, string treasureBox, string soldier, string valiant, string firstSituation, string terrain, string worldAbility, string cityWalker, string help, string helpGroup, string loginBonus, string allianceGift, string fieldBoss, string fieldResource, string lotteryRewardDisplay, string drama, string effectiveTitle, string hint, string instanceAbilityRedrawRecipe, string allianceMission, string universalAlliance, string alliance, string valiantTemplateGradeAbility, string vipRank)
	{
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
		this.AllianceMission = allianceMission;
		this.UniversalAlliance = universalAlliance;
		this.Alliance = alliance;
		this.ValiantTemplateGradeAbility = valiantTemplateGradeAbility;
		this.VipRank = vipRank;
	}

	/// <summary>
	/// Copies all 32 values through the main constructor in parameter order. Because every
	/// parameter is a string, swapping two arguments still compiles but moves values between
	/// fields.
	/// </summary>
	public MasterVersion(MasterVersion x) : this(x.Small, x.Building, x.CityPlace, x.Consumable, x.Equipment, x.EquipmentRecipe, x.EquipmentSeries, x.Enhancer, x.Material, x.TreasureBox, x.Soldier, x.Valiant, x.FirstSituation, x.Terrain, x.WorldAbility, x.CityWalker, x.Help, x.HelpGroup, x.LoginBonus, x.AllianceGift, x.FieldBoss, x.FieldResource, x.LotteryRewardDisplay, x.Drama, x.EffectiveTitle, x.Hint, x.InstanceAbilityRedrawRecipe, x.AllianceMission, x.UniversalAlliance, x.Alliance, x.ValiantTemplateGradeAbility, x.VipRank)
	{
	}

	static MasterVersion()
	{
		// Each entry pairs a property's type with a snake_case name and the index that Get and Set
		// switch on. An index here and its case there must name the same property, or read values
		// would land in the wrong field. New lets the registry create an empty instance before
		// filling it through Set.
		TypeRepository.Register(typeof(MasterVersion), new ComplexTypeInfo(typeof(MasterVersion), new RecordFieldInfo[]
		{
			new RecordFieldInfo(typeof(string), "small", 0),
			new RecordFieldInfo(typeof(string), "building", 1),
			new RecordFieldInfo(typeof(string), "city_place", 2),
			new RecordFieldInfo(typeof(string), "consumable", 3),
			new RecordFieldInfo(typeof(string), "equipment", 4),
			new RecordFieldInfo(typeof(string), "equipment_recipe", 5),
			new RecordFieldInfo(typeof(string), "equipment_series", 6),
			new RecordFieldInfo(typeof(string), "enhancer", 7),
			new RecordFieldInfo(typeof(string), "material", 8),
			new RecordFieldInfo(typeof(string), "treasure_box", 9),
			new RecordFieldInfo(typeof(string), "soldier", 10),
			new RecordFieldInfo(typeof(string), "valiant", 11),
			new RecordFieldInfo(typeof(string), "first_situation", 12),
			new RecordFieldInfo(typeof(string), "terrain", 13),
			new RecordFieldInfo(typeof(string), "world_ability", 14),
			new RecordFieldInfo(typeof(string), "city_walker", 15),
			new RecordFieldInfo(typeof(string), "help", 16),
			new RecordFieldInfo(typeof(string), "help_group", 17),
			new RecordFieldInfo(typeof(string), "login_bonus", 18),
			new RecordFieldInfo(typeof(string), "alliance_gift", 19),
			new RecordFieldInfo(typeof(string), "field_boss", 20),
			new RecordFieldInfo(typeof(string), "field_resource", 21),
			new RecordFieldInfo(typeof(string), "lottery_reward_display", 22),
			new RecordFieldInfo(typeof(string), "drama", 23),
			new RecordFieldInfo(typeof(string), "effective_title", 24),
			new RecordFieldInfo(typeof(string), "hint", 25),
			new RecordFieldInfo(typeof(string), "instance_ability_redraw_recipe", 26),
			new RecordFieldInfo(typeof(string), "alliance_mission", 27),
			new RecordFieldInfo(typeof(string), "universal_alliance", 28),
			new RecordFieldInfo(typeof(string), "alliance", 29),
			new RecordFieldInfo(typeof(string), "valiant_template_grade_ability", 30),
			new RecordFieldInfo(typeof(string), "vip_rank", 31),
		}, -2078521243, New, null));
	}

	/// <summary>
	/// New is the factory handed to the registration above. It uses the parameterless constructor,
	/// so every field starts as null.
	/// </summary>
	private static MasterVersion New() => new MasterVersion();

	/// <summary>
	/// Maps an index to its property using the registration's numbering. String values come back as
	/// they are, null included.
	/// </summary>
	object IRecordAccessor.Get(int index)
	{
		switch(index)
		{
			case 0:
				return this.Small;
			case 1:
				return this.Building;
			case 2:
				return this.CityPlace;
			case 3:
				return this.Consumable;
			case 4:
				return this.Equipment;
			case 5:
				return this.EquipmentRecipe;
			case 6:
				return this.EquipmentSeries;
			case 7:
				return this.Enhancer;
			case 8:
				return this.Material;
			case 9:
				return this.TreasureBox;
			case 10:
				return this.Soldier;
			case 11:
				return this.Valiant;
			case 12:
				return this.FirstSituation;
			case 13:
				return this.Terrain;
			case 14:
				return this.WorldAbility;
			case 15:
				return this.CityWalker;
			case 16:
				return this.Help;
			case 17:
				return this.HelpGroup;
			case 18:
				return this.LoginBonus;
			case 19:
				return this.AllianceGift;
			case 20:
				return this.FieldBoss;
			case 21:
				return this.FieldResource;
			case 22:
				return this.LotteryRewardDisplay;
			case 23:
				return this.Drama;
			case 24:
				return this.EffectiveTitle;
			case 25:
				return this.Hint;
			case 26:
				return this.InstanceAbilityRedrawRecipe;
			case 27:
				return this.AllianceMission;
			case 28:
				return this.UniversalAlliance;
			case 29:
				return this.Alliance;
			case 30:
				return this.ValiantTemplateGradeAbility;
			case 31:
				return this.VipRank;
		}
		// Indexes outside 0..31 return null, which a caller cannot tell apart from a field that is
		// itself null.
		return null;
	}

	/// <summary>
	/// Writes the property registered under the index. An index outside 0..31 is ignored without
	/// error.
	/// </summary>
	void IRecordAccessor.Set(int index, object value)
	{
		switch(index)
		{
			case 0:
				// Every case casts to string, which accepts a string or null. Any other value
				// throws InvalidCastException and leaves the property unchanged.
				this.Small = (string)value;
				break;
			case 1:
				this.Building = (string)value;
				break;
			case 2:
				this.CityPlace = (string)value;
				break;
			case 3:
				this.Consumable = (string)value;
				break;
			case 4:
				this.Equipment = (string)value;
				break;
			case 5:
				this.EquipmentRecipe = (string)value;
				break;
			case 6:
				this.EquipmentSeries = (string)value;
				break;
			case 7:
				this.Enhancer = (string)value;
				break;
			case 8:
				this.Material = (string)value;
				break;
			case 9:
				this.TreasureBox = (string)value;
				break;
			case 10:
				this.Soldier = (string)value;
				break;
			case 11:
				this.Valiant = (string)value;
				break;
			case 12:
				this.FirstSituation = (string)value;
				break;
			case 13:
				this.Terrain = (string)value;
				break;
			case 14:
				this.WorldAbility = (string)value;
				break;
			case 15:
				this.CityWalker = (string)value;
				break;
			case 16:
				this.Help = (string)value;
				break;
			case 17:
				this.HelpGroup = (string)value;
				break;
			case 18:
				this.LoginBonus = (string)value;
				break;
			case 19:
				this.AllianceGift = (string)value;
				break;
			case 20:
				this.FieldBoss = (string)value;
				break;
			case 21:
				this.FieldResource = (string)value;
				break;
			case 22:
				this.LotteryRewardDisplay = (string)value;
				break;
			case 23:
				this.Drama = (string)value;
				break;
			case 24:
				this.EffectiveTitle = (string)value;
				break;
			case 25:
				this.Hint = (string)value;
				break;
			case 26:
				this.InstanceAbilityRedrawRecipe = (string)value;
				break;
			case 27:
				this.AllianceMission = (string)value;
				break;
			case 28:
				this.UniversalAlliance = (string)value;
				break;
			case 29:
				this.Alliance = (string)value;
				break;
			case 30:
				this.ValiantTemplateGradeAbility = (string)value;
				break;
			case 31:
				this.VipRank = (string)value;
				break;
		}
	}

		/// <summary>
		/// None of the properties below checks its value: any string or null can be stored, and
		/// each is null after New.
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

		public string AllianceMission { get; set; }

		public string UniversalAlliance { get; set; }

		public string Alliance { get; set; }

		public string ValiantTemplateGradeAbility { get; set; }

		public string VipRank { get; set; }


		/// <summary>
		/// Combines the hash of each non-null property with XOR. A null field adds nothing, and the
		/// order of the lines has no effect on the result. Equal instances hold equal strings in
		/// every field and so get equal hashes, which keeps this consistent with Equals. Example:
		/// if only Small and Building are set and both hold the same string, their two hashes
		/// cancel. The result is then 0, the same as for an instance with every field null.
		/// </summary>
		public override int GetHashCode()
		{
			// Starting from 0 means an instance with all fields null hashes to 0.
			int v = 0;

			// These lines list the properties in the same order as Equals and Latest, not in index
			// order. XOR ignores order, so moving a line changes nothing. Leaving a property out,
			// however, would make instances that differ only in that property hash alike.
			if(this.UniversalAlliance != null) v ^= this.UniversalAlliance.GetHashCode();
			if(this.Alliance != null) v ^= this.Alliance.GetHashCode();
			if(this.VipRank != null) v ^= this.VipRank.GetHashCode();
			if(this.Small != null) v ^= this.Small.GetHashCode();
			if(this.Building != null) v ^= this.Building.GetHashCode();
			if(this.CityPlace != null) v ^= this.CityPlace.GetHashCode();
			if(this.Consumable != null) v ^= this.Consumable.GetHashCode();
			if(this.LoginBonus != null) v ^= this.LoginBonus.GetHashCode();
			if(this.Equipment != null) v ^= this.Equipment.GetHashCode();
			if(this.Enhancer != null) v ^= this.Enhancer.GetHashCode();
			if(this.Material != null) v ^= this.Material.GetHashCode();
			if(this.Soldier != null) v ^= this.Soldier.GetHashCode();
			if(this.Valiant != null) v ^= this.Valiant.GetHashCode();
			if(this.FirstSituation != null) v ^= this.FirstSituation.GetHashCode();
			if(this.Terrain != null) v ^= this.Terrain.GetHashCode();
			if(this.WorldAbility != null) v ^= this.WorldAbility.GetHashCode();
			if(this.CityWalker != null) v ^= this.CityWalker.GetHashCode();
			if(this.Help != null) v ^= this.Help.GetHashCode();
			if(this.HelpGroup != null) v ^= this.HelpGroup.GetHashCode();
			if(this.InstanceAbilityRedrawRecipe != null) v ^= this.InstanceAbilityRedrawRecipe.GetHashCode();
			if(this.EquipmentRecipe != null) v ^= this.EquipmentRecipe.GetHashCode();
			if(this.EquipmentSeries != null) v ^= this.EquipmentSeries.GetHashCode();
			if(this.TreasureBox != null) v ^= this.TreasureBox.GetHashCode();
			if(this.AllianceGift != null) v ^= this.AllianceGift.GetHashCode();
			if(this.FieldBoss != null) v ^= this.FieldBoss.GetHashCode();
			if(this.FieldResource != null) v ^= this.FieldResource.GetHashCode();
			if(this.LotteryRewardDisplay != null) v ^= this.LotteryRewardDisplay.GetHashCode();
			if(this.Drama != null) v ^= this.Drama.GetHashCode();
			if(this.EffectiveTitle != null) v ^= this.EffectiveTitle.GetHashCode();
			if(this.Hint != null) v ^= this.Hint.GetHashCode();
			if(this.AllianceMission != null) v ^= this.AllianceMission.GetHashCode();
			if(this.ValiantTemplateGradeAbility != null) v ^= this.ValiantTemplateGradeAbility.GetHashCode();

			return v;
		}

		/// <summary>
		/// Accepts any object. For null, or a value of another type, the as cast yields null and
		/// the method returns false without comparing fields.
		/// </summary>
		public override bool Equals(object obj)
		{
			var that = obj as MasterVersion;
			// This call resolves to the typed overload below, since it is the better match for a
			// MasterVersion argument.
			return that != null ? Equals(that) : false;
		}

		/// <summary>
		/// Compares all 32 properties with string ==, which compares content ordinally. Two nulls
		/// count as equal; a null against a non-null counts as unequal. The &amp;&amp; chain stops
		/// at the first field that differs.
		/// </summary>
		public bool Equals(MasterVersion other)
		{
			// A null other yields false. An instance compared with itself yields true, because
			// every field equals itself. Example: two instances with the same 31 strings, where
			// only one has Hint set, fail at the Hint test.
			return other != null ? this.UniversalAlliance == other.UniversalAlliance &&
				this.Alliance == other.Alliance &&
				this.VipRank == other.VipRank &&
				this.Small == other.Small &&
				this.Building == other.Building &&
				this.CityPlace == other.CityPlace &&
				this.Consumable == other.Consumable &&
				this.LoginBonus == other.LoginBonus &&
				this.Equipment == other.Equipment &&
				this.Enhancer == other.Enhancer &&
				this.Material == other.Material &&
				this.Soldier == other.Soldier &&
				this.Valiant == other.Valiant &&
				this.FirstSituation == other.FirstSituation &&
				this.Terrain == other.Terrain &&
				this.WorldAbility == other.WorldAbility &&
				this.CityWalker == other.CityWalker &&
				this.Help == other.Help &&
				this.HelpGroup == other.HelpGroup &&
				this.InstanceAbilityRedrawRecipe == other.InstanceAbilityRedrawRecipe &&
				this.EquipmentRecipe == other.EquipmentRecipe &&
				this.EquipmentSeries == other.EquipmentSeries &&
				this.TreasureBox == other.TreasureBox &&
				this.AllianceGift == other.AllianceGift &&
				this.FieldBoss == other.FieldBoss &&
				this.FieldResource == other.FieldResource &&
				this.LotteryRewardDisplay == other.LotteryRewardDisplay &&
				this.Drama == other.Drama && 
				this.EffectiveTitle == other.EffectiveTitle &&
				this.Hint == other.Hint &&
				this.AllianceMission == other.AllianceMission &&
				this.ValiantTemplateGradeAbility == other.ValiantTemplateGradeAbility : false;
		}

		/// <summary>
		/// Each read builds a new instance, so callers can change the result without affecting
		/// later reads. All 32 properties receive the same value s, so any two Latest results are
		/// equal under Equals. GetHashCode XORs that same hash 32 times, an even count, so a Latest
		/// result hashes to 0.
		/// </summary>
		public static MasterVersion Latest { get { string s = ""; return new MasterVersion { UniversalAlliance = s, Alliance = s, VipRank = s, Small = s, Building = s, CityPlace = s, Consumable = s, LoginBonus = s, Equipment = s, Enhancer = s, Material = s, Soldier = s, Valiant = s, FirstSituation = s, Terrain = s, WorldAbility = s, CityWalker = s, Help = s, HelpGroup = s, InstanceAbilityRedrawRecipe = s, EquipmentRecipe = s, EquipmentSeries = s, TreasureBox = s, AllianceGift = s, FieldBoss = s, FieldResource = s, LotteryRewardDisplay = s, Drama = s, EffectiveTitle = s, Hint = s, AllianceMission = s, ValiantTemplateGradeAbility = s }; } }


	}
}
