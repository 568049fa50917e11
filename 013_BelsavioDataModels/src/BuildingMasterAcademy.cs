/*
 * Defines the Academy building's master record and works out its popup flag from live job state.
 * PopupStateChanged runs GetPopupState again whenever research jobs change, and it drops repeated
 * values. The static constructor registers a field table whose indices match the cases in Get,
 * Set, GetNumber and SetNumber. This lets a record be created with the parameterless constructor
 * and then filled field by field. SetRepository passes the master repository down to the child
 * records.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Belsavio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class BuildingMasterAcademy : BuildingMaster, IBuildingPopupState, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public AbilityMaster Ability { get; set; }

		/// <summary>
		/// The result is NotResearching only when no job has the Research discriminator and the
		/// researches are not all complete. For example, an idle academy with research left gives
		/// NotResearching. A running research, or having nothing left to research, gives None.
		/// </summary>
		public BuildingPopupState GetPopupState(SyncRepository inventories) =>
			!inventories.Jobs.Items.Any(x => x.Discriminator == JobType.Research) &&
			!inventories.RequiredRepository.ResearchesAreAllCompleted
				? BuildingPopupState.NotResearching
				: BuildingPopupState.None;

		/// <summary>
		/// Only changes seen through the research-filtered job view trigger a new calculation.
		/// DistinctUntilChanged passes on transitions only, and StartWith puts the current state
		/// first so a subscriber gets a value at once.
		/// </summary>
		public IObservable<BuildingPopupState> PopupStateChanged(SyncRepository inventories) =>
			inventories.Jobs.Where(x => x.Discriminator == JobType.Research).Changed
				.Select(_ => this.GetPopupState(inventories))
				.DistinctUntilChanged()
				.StartWith(() => this.GetPopupState(inventories));

		public override BuildingMasterType Discriminator => BuildingMasterType.Academy;
		
		public BuildingMasterAcademy()
		{
		}

		public BuildingMasterAcademy(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, BuildingGradeMaster[] grades, int[] recommendedPlaceIds, AbilityMaster ability)
		{
			Id = id;
			Description = description;
			Name = name;
			IsInside = isInside;
			MaxConstruction = maxConstruction;
			DeletionSeconds = deletionSeconds;
			Grades = grades;
			RecommendedPlaceIds = recommendedPlaceIds;
			Ability = ability;
		}

		static BuildingMasterAcademy()
		{
			var type = typeof(BuildingMasterAcademy);
			var availableFieldIndex = 14;
			// The fourth argument is true exactly for indices 0, 3, 4 and 5, which are the fields
			// that GetNumber and SetNumber handle. Any change to an index here must be made in all
			// four accessors as well.
			TypeRepository.Register(type, new MergedChildTypeInfo(type, new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(string), "description", 1, false),
				new RecordFieldInfo(typeof(string), "name", 2, false),
				new RecordFieldInfo(typeof(bool?), "is_inside", 3, true),
				new RecordFieldInfo(typeof(int?), "max_construction", 4, true),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", 5, true),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6, false),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7, false),
				new RecordFieldInfo(typeof(AbilityMaster), "ability", 8, false),
			}, -220369447, () => new BuildingMasterAcademy(), availableFieldIndex, null));
		}

		/// <summary>
		/// Indices outside 0 to 8 return null instead of throwing.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Description;
				case 2: return Name;
				case 3: return IsInside;
				case 4: return MaxConstruction;
				case 5: return DeletionSeconds;
				case 6: return Grades;
				case 7: return RecommendedPlaceIds;
				case 8: return Ability;
			}
			return null;
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (Number)Id;
				case 3: return (Number)IsInside;
				case 4: return (Number)MaxConstruction;
				case 5: return (Number)DeletionSeconds;
			}
			return default(Number);
		}

		/// <summary>
		/// The casts unbox the value, so a value of the wrong type throws InvalidCastException and
		/// null at index 0 throws NullReferenceException. Unknown indices are ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: Description = (string)value; break;
				case 2: Name = (string)value; break;
				case 3: IsInside = (bool?)value; break;
				case 4: MaxConstruction = (int?)value; break;
				case 5: DeletionSeconds = (int?)value; break;
				case 6: Grades = (BuildingGradeMaster[])value; break;
				case 7: RecommendedPlaceIds = (int[])value; break;
				case 8: Ability = (AbilityMaster)value; break;
            }
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 3: IsInside = (bool?)value; break;
				case 4: MaxConstruction = (int?)value; break;
				case 5: DeletionSeconds = (int?)value; break;
            }
		}

		/// <summary>
		/// Sets the inherited _masters field first, then passes the repository to grades and
		/// ability, skipping whichever is null.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
			if (Ability != null) Ability.SetRepository(repository);
		}
	}
}
