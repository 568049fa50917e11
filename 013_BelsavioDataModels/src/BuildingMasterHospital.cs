/*
 * Defines the Hospital building's master record and works out whether its popup should offer
 * healing, either in light mode or normally. GetPopupState checks the healing jobs against the
 * offense soldier repository. PopupStateChanged calls it again on each HospitalPopupStateChanged
 * signal and drops repeated values. The static constructor registers eight fields whose indices
 * match the accessor switch cases, so a blank instance can be filled by index.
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
	public class BuildingMasterHospital : BuildingMaster, IBuildingPopupState, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		public BuildingPopupState GetPopupState(SyncRepository inventories)
		{
			// The jobs are filtered once and passed to both checks, so each healing test sees the
			// same healing-job view.
			var jobs = inventories.Jobs.Where(x => x.Discriminator == JobType.Healing);

			// The light-mode test runs first, and only while the war event light mode holder has
			// an item. So when both tests would pass, CanHealingLightMode wins over CanHealing.
			if (inventories.EventRepository.GetWarEventLightModeHolder().Item != null &&
				BuildingPopupStateExtensions.HasHealingPopupState(HealingType.OffenseSoldierLightMode, inventories.OffenseSoldierRepository, jobs))
			{
				return BuildingPopupState.CanHealingLightMode;
			}

			// This is reached when light mode is off or has nothing to heal. If neither test
			// passes, the result is None.
			if (BuildingPopupStateExtensions.HasHealingPopupState(HealingType.OffenseSoldier, inventories.OffenseSoldierRepository, jobs))
			{
				return BuildingPopupState.CanHealing;
			}

			return BuildingPopupState.None;
		}

		/// <summary>
		/// DistinctUntilChanged forwards transitions only, and StartWith emits the current state
		/// first so a new subscriber is not left waiting for the first signal.
		/// </summary>
		public IObservable<BuildingPopupState> PopupStateChanged(SyncRepository inventories) =>
			inventories.HospitalPopupStateChanged()
				.Select(_ => this.GetPopupState(inventories))
				.DistinctUntilChanged()
				.StartWith(() => this.GetPopupState(inventories));

		public override BuildingMasterType Discriminator => BuildingMasterType.Hospital;
		
		public BuildingMasterHospital()
		{
		}

		public BuildingMasterHospital(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, BuildingGradeMaster[] grades, int[] recommendedPlaceIds)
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

		static BuildingMasterHospital()
		{
			var type = typeof(BuildingMasterHospital);
			var availableFieldIndex = 7;
			// The true flag marks indices 0, 3, 4 and 5, exactly those served by GetNumber and
			// SetNumber. There is no ability field here, so the indices stop at 7.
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
			}, -377818249, () => new BuildingMasterHospital(), availableFieldIndex, null));
		}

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

		/// <summary>
		/// Non-numeric or unknown indices return default(Number).
		/// </summary>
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
		/// A value of the wrong type throws on the cast, null at index 0 throws
		/// NullReferenceException, and indices outside 0 to 7 are ignored.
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
		/// The grade array is the only child record here, and it is skipped when null.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
	}
}
