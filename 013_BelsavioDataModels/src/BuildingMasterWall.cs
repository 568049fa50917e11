/*
 * Defines the Wall building's master record and decides whether its popup should offer repairs,
 * either in light mode or normally. GetPopupState checks the healing jobs against the defense
 * soldier repository. PopupStateChanged calls it again on the same HospitalPopupStateChanged
 * signal the hospital uses, and it drops repeated values. The static constructor registers eight
 * fields whose indices match the accessor switch cases, so a blank instance can be filled by
 * index.
 */
using System;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Belsavio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class BuildingMasterWall : BuildingMaster, IBuildingPopupState, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public BuildingPopupState GetPopupState(SyncRepository inventories)
		{
			// The wall reuses the Healing job type, and repair shows up only through the
			// DefenseSoldier healing types below.
			var jobs = inventories.Jobs.Where(x => x.Discriminator == JobType.Healing);

			// Light mode is tried first, and only while the war event holder has an item, so
			// CanRepairingLightMode wins when both tests would pass. Otherwise the normal test
			// decides between CanRepairing and None.
			if (inventories.EventRepository.GetWarEventLightModeHolder().Item != null &&
				BuildingPopupStateExtensions.HasHealingPopupState(HealingType.DefenseSoldierLightMode, inventories.DefenseSoldierRepository, jobs))
			{
				return BuildingPopupState.CanRepairingLightMode;
			}

			if (BuildingPopupStateExtensions.HasHealingPopupState(HealingType.DefenseSoldier, inventories.DefenseSoldierRepository, jobs))
			{
				return BuildingPopupState.CanRepairing;
			}

			return BuildingPopupState.None;
		}

		/// <summary>
		/// DistinctUntilChanged forwards transitions only, and StartWith emits the current state
		/// first so a subscriber gets a value immediately.
		/// </summary>
		public IObservable<BuildingPopupState> PopupStateChanged(SyncRepository inventories) =>
			inventories.HospitalPopupStateChanged()
				.Select(_ => this.GetPopupState(inventories))
				.DistinctUntilChanged()
				.StartWith(() => this.GetPopupState(inventories));

		public override BuildingMasterType Discriminator => BuildingMasterType.Wall;
		
		public BuildingMasterWall()
		{
		}

		public BuildingMasterWall(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, BuildingGradeMaster[] grades, int[] recommendedPlaceIds)
		{
			Id = id;
			Description = description;
			Name = name;
			IsInside = isInside;
			MaxConstruction = maxConstruction;
			DeletionSeconds = deletionSeconds;
			Grades = grades;
			RecommendedPlaceIds = recommendedPlaceIds;
		}

		static BuildingMasterWall()
		{
			var type = typeof(BuildingMasterWall);
			var availableFieldIndex = 2;
			// Indices 0, 3, 4 and 5 carry the true flag, which matches the cases in GetNumber and
			// SetNumber. Any renumbering here must be made in all four accessors as well.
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
			}, 1031890429, () => new BuildingMasterWall(), availableFieldIndex, null));
		}

		/// <summary>
		/// Indices outside 0 to 7 return null.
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
		/// The casts unbox, so a value of the wrong type throws and null at index 0 throws
		/// NullReferenceException. Unknown indices are ignored.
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
		/// Stores the repository in the inherited _masters field and passes it to grades when they
		/// are present.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
	}
}
