/*
 * Defines the Watchtower building's master record and raises an enemy-march alert on its popup.
 * GetPopupState reads one flag from the job repository. PopupStateChanged reads it again whenever
 * the march job collection changes, and it drops repeated values. The static constructor registers
 * eight fields whose indices match the accessor switch cases, so a blank instance can be filled by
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
	public class BuildingMasterWatchtower : BuildingMaster, IBuildingPopupState, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		/// <summary>
		/// Returns AlertEnemyMarch while the job repository reports any enemy job, and None
		/// otherwise.
		/// </summary>
		public BuildingPopupState GetPopupState(SyncRepository inventories) =>
			inventories.JobRepository.HasEnemyJob
				? BuildingPopupState.AlertEnemyMarch
				: BuildingPopupState.None;

		/// <summary>
		/// Only changes to MarchJobs trigger a new calculation. DistinctUntilChanged keeps repeated
		/// states away from subscribers, and StartWith emits the current state first.
		/// </summary>
		public IObservable<BuildingPopupState> PopupStateChanged(SyncRepository inventories) =>
			inventories.JobRepository.MarchJobs.Changed
				.Select(_ => this.GetPopupState(inventories))
				.DistinctUntilChanged()
				.StartWith(() => this.GetPopupState(inventories));

		public override BuildingMasterType Discriminator => BuildingMasterType.Watchtower;
		
		public BuildingMasterWatchtower()
		{
		}

		public BuildingMasterWatchtower(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, BuildingGradeMaster[] grades, int[] recommendedPlaceIds)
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

		static BuildingMasterWatchtower()
		{
			var type = typeof(BuildingMasterWatchtower);
			var availableFieldIndex = 8;
			// The true flag marks indices 0, 3, 4 and 5, exactly those that GetNumber and
			// SetNumber serve.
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
			}, 681997349, () => new BuildingMasterWatchtower(), availableFieldIndex, null));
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
		/// String and array fields, and unknown indices, return default(Number).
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
		/// Sets the inherited _masters field and forwards the repository to grades unless they are
		/// null.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
	}
}
