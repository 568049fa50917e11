/*
 * Describes the watchtower building kind, tied to march jobs, and signals enemy detection whenever
 * the job repository reports an enemy job. The rest follows the common building layout. The
 * constructors fill the shared fields, and the static constructor registers their types, names and
 * indexes with TypeRepository. The IRecordAccessor methods read and write the fields by those
 * indexes, and SetRepository hands the master repository to the grades.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
 
namespace Belsavio.DataModels // Auto Generated. Do not modify.
{
	public class BuildingMasterWatchtower : BuildingMaster, GeneratedCommon.Reflection.IRecordAccessor, IDependent<MasterRepository>
	{
		public override IEnumerable<JobType> RelatedJobTypes
		{
			get { return new[] {JobType.March}; }
		}
		
		/// <summary>
		/// Ignores relatedJobs; only HasEnemyJob on the job repository decides between
		/// CanDetectingEnemy and None.
		/// </summary>
		internal override BuildingPopupState GetCurrentPopupState(INotifyItemChangedInventory<Job> relatedJobs, SyncRepository _inventories)
		{
			return _inventories.JobRepository.HasEnemyJob? BuildingPopupState.CanDetectingEnemy : BuildingPopupState.None;
		}
		
		public override BuildingMasterType Discriminator
		{
			get { return BuildingMasterType.Watchtower; }
		}
		
		public BuildingMasterWatchtower()
		{
		}
		
		/// <summary>
		/// Null grades or place ids leave those properties unassigned. Grades pass through
		/// DeepClone and ids are copied with ToArray.
		/// </summary>
		public BuildingMasterWatchtower(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, IEnumerable<BuildingGradeMaster> grades, IEnumerable<int> recommendedPlaceIds)
		{
			Id = id;
			Description = description;
			Name = name;
			IsInside = isInside;
			MaxConstruction = maxConstruction;
			DeletionSeconds = deletionSeconds;
			if (grades != null) Grades = grades.Select(a => a.DeepClone()).ToArray();
			if (recommendedPlaceIds != null) RecommendedPlaceIds = recommendedPlaceIds.ToArray();
		}

		/// <summary>
		/// Goes through the full constructor, so the copy gets the same per-grade DeepClone.
		/// </summary>
		public BuildingMasterWatchtower(BuildingMasterWatchtower x)
			: this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds)
		{
		}
		
		/// <summary>
		/// Runs once before the type is first used. The indexes here are the ones Get and Set
		/// switch on.
		/// </summary>
		static BuildingMasterWatchtower()
		{
			var _MergedType = typeof (BuildingMasterWatchtower);
			TypeRepository.Register(_MergedType, new MergedChildTypeInfo(typeof(BuildingMasterWatchtower), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(string), "description", 1),
				new RecordFieldInfo(typeof(string), "name", 2),
				new RecordFieldInfo(typeof(bool?), "is_inside", 3),
				new RecordFieldInfo(typeof(int?), "max_construction", 4),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", 5),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7),
			}, -893359602, New, 8));
		}
		
		private static BuildingMasterWatchtower New()
		{
			return new BuildingMasterWatchtower();
		}
		
		/// <summary>
		/// An index of 8 or above, or below 0, returns null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return Id;
				case 1:
					return Description;
				case 2:
					return Name;
				case 3:
					return IsInside;
				case 4:
					return MaxConstruction;
				case 5:
					return DeletionSeconds;
				case 6:
					return Grades;
				case 7:
					return RecommendedPlaceIds;
			}
			
			return null;
		}
		
		/// <summary>
		/// Indexes without a case are ignored, and null for index 0 throws when unboxed to int.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					Id = (int)value;
					break;
				case 1:
					Description = (string)value;
					break;
				case 2:
					Name = (string)value;
					break;
				case 3:
					IsInside = (bool?)value;
					break;
				case 4:
					MaxConstruction = (int?)value;
					break;
				case 5:
					DeletionSeconds = (int?)value;
					break;
				case 6:
					Grades = (BuildingGradeMaster[])value;
					break;
				case 7:
					RecommendedPlaceIds = (int[])value;
					break;
			}
		}
		
		/// <summary>
		/// Skips grade propagation when Grades is null.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
	}
}
