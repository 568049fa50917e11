/*
 * Defines master-data records for an ability system: per-ability gain tables, the grade tiers of
 * an ability node, the nodes themselves, and lists of abilities granted per template grade. Each
 * record type's static constructor registers its field names, indices and a parameterless factory
 * with TypeRepository. The same indices are served by the IRecordAccessor Get/Set switches, so
 * generic code can read and write fields by position. Copy constructors deep-clone nested records.
 * Types that implement IDependent<MasterRepository> keep the repository and hand it down to nested
 * consumables, rewards and grades, and AbilityGradeMaster.GetAbilities reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class CapturingAbility : IRecordAccessor
	{
		/// <summary>
		/// Adds a grade gain to a prisoner-level gain, indexing both tables from 1. For example,
		/// prisonGrade 2 with GainPerGrade [5, 8] and maxPrisonerLevel 3 with GainPerValiantLevel
		/// [1, 2, 4] gives 8 + 4 = 12. Otherwise prisonGrade must be at least 1 and within
		/// GainPerGrade, or array indexing throws.
		/// </summary>
		public AbilityIndexedValue ToAbilityIndexValue(int prisonGrade, int maxPrisonerLevel)
		{
			// A zero prisoner level returns a value of 0 before either table is read, so
			// prisonGrade is not checked in that case.
			if(maxPrisonerLevel == 0)
				return new AbilityIndexedValue(Code, 0);

			var gain = GainPerGrade[prisonGrade - 1];
			var gainValiant = GainPerValiantLevel[maxPrisonerLevel - 1];
			return new AbilityIndexedValue(Code, gain + gainValiant);
		}

		public AbilityCode Code { get; set; }
		public int[] GainPerGrade { get; set; }
		public int[] GainPerValiantLevel { get; set; }

		public CapturingAbility()
		{
		}

		/// <summary>
		/// A null sequence leaves the matching array null. ToArray copies the elements, so later
		/// changes to the caller's sequence do not reach this instance.
		/// </summary>
		public CapturingAbility(AbilityCode code, IEnumerable<int> gainPerGrade, IEnumerable<int> gainPerValiantLevel)
		{
			Code = code;
			if (gainPerGrade != null)
				GainPerGrade = gainPerGrade.ToArray();
			if (gainPerValiantLevel != null)
				GainPerValiantLevel = gainPerValiantLevel.ToArray();
		}

		/// <summary>
		/// The int arrays are copied by the chained constructor, so the copy and the source do not
		/// share arrays.
		/// </summary>
		public CapturingAbility(CapturingAbility x) : this(x.Code, x.GainPerGrade, x.GainPerValiantLevel)
		{ }

		static CapturingAbility()
		{
			// The index given to each RecordFieldInfo must match the case numbers in Get and Set
			// below, or fields are read into the wrong properties.
			TypeRepository.Register(typeof(CapturingAbility), new ComplexTypeInfo(typeof(CapturingAbility), new[] { new RecordFieldInfo(typeof(AbilityCode), "code", 0), new RecordFieldInfo(typeof(int[]), "gain_per_grade", 1), new RecordFieldInfo(typeof(int[]), "gain_per_valiant_level", 2) }, 279793261, New, null));
		}

		private static CapturingAbility New()
		{
			return new CapturingAbility();
		}

		/// <summary>
		/// Returns null for any index outside 0–2.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Code;
				case 1: return GainPerGrade;
				case 2: return GainPerValiantLevel;
				default: return null;
			}
		}

		/// <summary>
		/// An index outside 0–2 is ignored. A value of the wrong runtime type makes the cast throw
		/// InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Code = (AbilityCode)value;
					break;
				case 1: GainPerGrade = (int[])value;
					break;
				case 2: GainPerValiantLevel = (int[])value;
					break;
			}
		}
	}
	
	public class AbilityGradeMaster : IRecordAccessor, IDependent<MasterRepository>
	{
		/// <summary>
		/// Stays null until SetRepository runs, and GetAbilities passes it straight to
		/// AbilityDisplay.Create.
		/// </summary>
		protected MasterRepository _masters;

		/// <summary>
		/// Builds display entries from Abilities, resolving them against the stored repository,
		/// then applies ReorderForDisplay to the result.
		/// </summary>
		public IEnumerable<AbilityDisplay> GetAbilities() 
			=> AbilityDisplay.Create(Abilities, _masters).ReorderForDisplay();

		public ParameterIndexedValue[] RequiredResources { get; set; }
		public RewardPlanConsumable[] RequiredConsumables { get; set; }
		public int? RequiredSeconds { get; set; }
		public int? Point { get; set; }
		public AbilityIndexedValue[] Abilities { get; set; }
		public RewardPlan[] Rewards { get; set; }

		public AbilityGradeMaster()
		{
		}

		/// <summary>
		/// Each nested element is deep-cloned rather than shared. RequiredSeconds and Point keep
		/// null, which the record treats as an unset value.
		/// </summary>
		public AbilityGradeMaster(IEnumerable<ParameterIndexedValue> requiredResources, IEnumerable<RewardPlanConsumable> requiredConsumables, int? requiredSeconds, int? point, IEnumerable<AbilityIndexedValue> abilities, IEnumerable<RewardPlan> rewards)
		{
			if (requiredResources != null)
				RequiredResources = requiredResources.Select(a => a.DeepClone()).ToArray();
			if (requiredConsumables != null)
				RequiredConsumables = requiredConsumables.Select(a => a.DeepClone()).ToArray();
			RequiredSeconds = requiredSeconds;
			Point = point;
			if (abilities != null)
				Abilities = abilities.Select(a => a.DeepClone()).ToArray();
			if (rewards != null)
				Rewards = rewards.Select(a => a.DeepClone()).ToArray();
		}

		public AbilityGradeMaster(AbilityGradeMaster x) : this(x.RequiredResources, x.RequiredConsumables, x.RequiredSeconds, x.Point, x.Abilities, x.Rewards)
		{ }
		
		static AbilityGradeMaster()
		{
			TypeRepository.Register(typeof(AbilityGradeMaster), new ComplexTypeInfo(typeof(AbilityGradeMaster), new[] { new RecordFieldInfo(typeof(ParameterIndexedValue[]), "required_resources", 0), new RecordFieldInfo(typeof(RewardPlanConsumable[]), "required_consumables", 1), new RecordFieldInfo(typeof(int?), "required_seconds", 2), new RecordFieldInfo(typeof(int?), "point", 3), new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 4), new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 5) }, 1296304899, New, null));
		}

		private static AbilityGradeMaster New()
		{
			return new AbilityGradeMaster();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return RequiredResources;
				case 1: return RequiredConsumables;
				case 2: return RequiredSeconds;
				case 3: return Point;
				case 4: return Abilities;
				case 5: return Rewards;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: RequiredResources = (ParameterIndexedValue[])value;
					break;
				case 1: RequiredConsumables = (RewardPlanConsumable[])value;
					break;
				// Casting to int? lets a null value clear the property instead of throwing.
				case 2: RequiredSeconds = (int?)value;
					break;
				case 3: Point = (int?)value;
					break;
				case 4: Abilities = (AbilityIndexedValue[])value;
					break;
				case 5: Rewards = (RewardPlan[])value;
					break;
			}
		}

		/// <summary>
		/// Passes the repository on to the consumable and reward arrays only. Abilities and
		/// RequiredResources get no repository here.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (RequiredConsumables != null)
				RequiredConsumables.SetRepository(repository);
			if (Rewards != null)
				Rewards.SetRepository(repository);
		}
	}

	public class AbilityNodeMaster : IRecordAccessor, IIdentifiable, IDependent<MasterRepository>
	{
		protected MasterRepository _masters;

		/// <summary>
		/// True once grade reaches or passes the number of defined grades. With three grades, grade
		/// 3 returns true and grade 2 returns false. Grades must be non-null.
		/// </summary>
		public bool IsMaxGrade(int grade) => Grades.Length <= grade;

		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public int ImageId { get; set; }
		public int Rarity { get; set; }
		public Position Layout { get; set; }
		public TermCondition[] RequiredConditions { get; set; }
		public int? RequiredGrade { get; set; }
		public AbilityGradeMaster[] Grades { get; set; }

		public AbilityNodeMaster()
		{
		}

		public AbilityNodeMaster(int id, string name, string description, int imageId, int rarity, Position layout, IEnumerable<TermCondition> requiredConditions, int? requiredGrade, IEnumerable<AbilityGradeMaster> grades)
		{
			Id = id;
			Name = name;
			Description = description;
			ImageId = imageId;
			Rarity = rarity;
			// The layout is deep-cloned, so the new node does not share a Position with the
			// source.
			if (layout != null)
				Layout = layout.DeepClone();
			if (requiredConditions != null)
				RequiredConditions = requiredConditions.Select(a => a.DeepClone()).ToArray();
			RequiredGrade = requiredGrade;
			if (grades != null)
				Grades = grades.Select(a => a.DeepClone()).ToArray();
		}

		public AbilityNodeMaster(AbilityNodeMaster x) : this(x.Id, x.Name, x.Description, x.ImageId, x.Rarity, x.Layout, x.RequiredConditions, x.RequiredGrade, x.Grades)
		{ }
		
		static AbilityNodeMaster()
		{
			TypeRepository.Register(typeof(AbilityNodeMaster), new ComplexTypeInfo(typeof(AbilityNodeMaster), new[] { new RecordFieldInfo(typeof(int), "id", 0), new RecordFieldInfo(typeof(string), "name", 1), new RecordFieldInfo(typeof(string), "description", 2), new RecordFieldInfo(typeof(int), "image_id", 3), new RecordFieldInfo(typeof(int), "rarity", 4), new RecordFieldInfo(typeof(Position), "layout", 5), new RecordFieldInfo(typeof(TermCondition[]), "required_conditions", 6), new RecordFieldInfo(typeof(int?), "required_grade", 7), new RecordFieldInfo(typeof(AbilityGradeMaster[]), "grades", 8) }, -256962311, New, null));
		}

		private static AbilityNodeMaster New()
		{
			return new AbilityNodeMaster();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Name;
				case 2: return Description;
				case 3: return ImageId;
				case 4: return Rarity;
				case 5: return Layout;
				case 6: return RequiredConditions;
				case 7: return RequiredGrade;
				case 8: return Grades;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value;
					break;
				case 1: Name = (string)value;
					break;
				case 2: Description = (string)value;
					break;
				case 3: ImageId = (int)value;
					break;
				case 4: Rarity = (int)value;
					break;
				case 5: Layout = (Position)value;
					break;
				case 6: RequiredConditions = (TermCondition[])value;
					break;
				case 7: RequiredGrade = (int?)value;
					break;
				case 8: Grades = (AbilityGradeMaster[])value;
					break;
			}
		}

		/// <summary>
		/// Passing the repository to every grade lets each grade's GetAbilities resolve its display
		/// data.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Grades != null)
				Grades.SetRepository(repository);
		}

		/// <summary>
		/// The int Id converts to Identity, so the node is keyed by its plain Id.
		/// </summary>
		Identity IIdentifiable.Id => Id;
	}

	public class ValiantTemplateGradeAbilityMaster : IValiantCoreAbilitySource, IRecordAccessor, IIdentifiable
	{
		/// <summary>
		/// Through the interface, a template-grade record has no friendship-level requirement, and
		/// its required template grade is its own Grade.
		/// </summary>
		IEnumerable<AbilityIndexedValue> IValiantCoreAbilitySource.Abilities => Abilities;

		int? IValiantCoreAbilitySource.RequiredFriendshipPointLevelLevel => null;

		int? IValiantCoreAbilitySource.RequiredTemplateGrade => Grade;

		public int Grade { get; set; }
		public int ValiantTemplateId { get; set; }
		public AbilityIndexedValue[] Abilities { get; set; }
		public string RequiredCondition { get; set; }

		public ValiantTemplateGradeAbilityMaster()
		{
		}

		public ValiantTemplateGradeAbilityMaster(int grade, int valiantTemplateId, IEnumerable<AbilityIndexedValue> abilities, string requiredCondition)
		{
			Grade = grade;
			ValiantTemplateId = valiantTemplateId;
			if (abilities != null)
				Abilities = abilities.Select(a => a.DeepClone()).ToArray();
			RequiredCondition = requiredCondition;
		}

		public ValiantTemplateGradeAbilityMaster(ValiantTemplateGradeAbilityMaster x) : this(x.Grade, x.ValiantTemplateId, x.Abilities, x.RequiredCondition)
		{ }
		
		static ValiantTemplateGradeAbilityMaster()
		{
			TypeRepository.Register(typeof(ValiantTemplateGradeAbilityMaster), new ComplexTypeInfo(typeof(ValiantTemplateGradeAbilityMaster), new[] { new RecordFieldInfo(typeof(int), "grade", 0), new RecordFieldInfo(typeof(int), "valiant_template_id", 1), new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 2), new RecordFieldInfo(typeof(string), "required_condition", 3) }, 1521250582, New, null));
		}

		private static ValiantTemplateGradeAbilityMaster New()
		{
			return new ValiantTemplateGradeAbilityMaster();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Grade;
				case 1: return ValiantTemplateId;
				case 2: return Abilities;
				case 3: return RequiredCondition;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Grade = (int)value;
					break;
				case 1: ValiantTemplateId = (int)value;
					break;
				case 2: Abilities = (AbilityIndexedValue[])value;
					break;
				case 3: RequiredCondition = (string)value;
					break;
			}
		}

		/// <summary>
		/// The identity combines grade and template id, so one template can have a separate record
		/// for each grade.
		/// </summary>
		Identity IIdentifiable.Id => ToIdentity(Grade, ValiantTemplateId);

		/// <summary>
		/// Puts the grade in the low four bits and the template id shifted left by four above them.
		/// For example, grade 2 and template 5 give (5 &lt;&lt; 4) | 2 = 82. Only the low four bits
		/// of grade survive, so grades 1 and 17 of the same template give the same identity.
		/// </summary>
		public static int ToIdentity(int grade, int valiantTemplateId) => 
			((grade) & 15) | ((valiantTemplateId << 4) & ~15);
	}

	/// <summary>
	/// An ability source gated by a friendship-point level, with no template grade or condition. It
	/// is the counterpart of ValiantTemplateGradeAbilityMaster behind the same interface.
	/// </summary>
	internal struct ValiantCoreAbilitySource : IValiantCoreAbilitySource
	{
		public int ValiantTemplateId { get; }
		public IEnumerable<AbilityIndexedValue> Abilities { get; }
		public string RequiredCondition => null;
		public int? RequiredTemplateGrade => null;
		public int? RequiredFriendshipPointLevelLevel { get; }

		/// <summary>
		/// The parameter is a non-nullable int, so RequiredFriendshipPointLevelLevel always has a
		/// value on instances built here.
		/// </summary>
		internal ValiantCoreAbilitySource(int valiantTemplateId, IEnumerable<AbilityIndexedValue> abilities, int requiredFriendshipPointLevelLevel)
		{
			ValiantTemplateId = valiantTemplateId;
			// The sequence is stored as given, without copying or cloning, so later changes to the
			// caller's collection show through this source.
			Abilities = abilities;
			RequiredFriendshipPointLevelLevel = requiredFriendshipPointLevelLevel;
		}
	}
}
