/*
 * Describes the academy building kind, tied to research jobs, and shows a learning popup when no
 * related job is running and research remains. The constructors fill the shared building fields
 * plus Ability. The static constructor registers the field layout, and the IRecordAccessor methods
 * read and write those same fields by index. SetRepository hands the master repository down to the
 * grades and the ability once an instance is filled.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
 
namespace Belsavio.DataModels // Auto Generated. Do not modify.
{
	public class BuildingMasterAcademy : BuildingMaster, GeneratedCommon.Reflection.IRecordAccessor, IDependent<MasterRepository>
	{
		public override IEnumerable<JobType> RelatedJobTypes
		{
			get { return new[] {JobType.Research}; }
		}
		
		/// <summary>
		/// Null slots in the job inventory count as empty. With Items {null, null} and
		/// ResearchesAreAllCompleted false, the result is CanLearningAbilityFromTrainingOrDrama.
		/// One non-null job, or all research done, gives None.
		/// </summary>
		internal override BuildingPopupState GetCurrentPopupState(INotifyItemChangedInventory<Job> relatedJobs, SyncRepository _inventories)
		{
			return !relatedJobs.Items.Where(x => x != null).Any() && !_inventories.RequiredRepository.ResearchesAreAllCompleted? BuildingPopupState.CanLearningAbilityFromTrainingOrDrama : BuildingPopupState.None;
		}
		
		public override BuildingMasterType Discriminator
		{
			get { return BuildingMasterType.Academy; }
		}
		
		public AbilityMaster Ability { get; set; }
		
		public BuildingMasterAcademy()
		{
		}
		
		/// <summary>
		/// A null grades, place ids or ability argument leaves that property unassigned. Otherwise
		/// each grade and the ability go through DeepClone, and the ids are copied into a new
		/// array.
		/// </summary>
		public BuildingMasterAcademy(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, IEnumerable<BuildingGradeMaster> grades, IEnumerable<int> recommendedPlaceIds, AbilityMaster ability)
		{
			Id = id;
			Description = description;
			Name = name;
			IsInside = isInside;
			MaxConstruction = maxConstruction;
			DeletionSeconds = deletionSeconds;
			if (grades != null) Grades = grades.Select(a => a.DeepClone()).ToArray();
			if (recommendedPlaceIds != null) RecommendedPlaceIds = recommendedPlaceIds.ToArray();
			if (ability != null) Ability = ability.DeepClone();
		}

		/// <summary>
		/// Routes through the full constructor, so the copy gets the same DeepClone treatment of
		/// grades and ability.
		/// </summary>
		public BuildingMasterAcademy(BuildingMasterAcademy x)
			: this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds, x.Ability)
		{
		}
		
		/// <summary>
		/// Runs once before the type is first used. The index on each entry is the one Get and Set
		/// switch on, so adding a field means updating all three together.
		/// </summary>
		static BuildingMasterAcademy()
		{
			var _MergedType = typeof (BuildingMasterAcademy);
			TypeRepository.Register(_MergedType, new MergedChildTypeInfo(typeof(BuildingMasterAcademy), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(string), "description", 1),
				new RecordFieldInfo(typeof(string), "name", 2),
				new RecordFieldInfo(typeof(bool?), "is_inside", 3),
				new RecordFieldInfo(typeof(int?), "max_construction", 4),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", 5),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7),
				new RecordFieldInfo(typeof(AbilityMaster), "ability", 8),
			}, 1755858243, New, 14));
		}
		
		private static BuildingMasterAcademy New()
		{
			return new BuildingMasterAcademy();
		}
		
		/// <summary>
		/// Indexes outside 0 to 8 return null rather than throwing.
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
				case 8:
					return Ability;
			}
			
			return null;
		}
		
		/// <summary>
		/// Unknown indexes are ignored. A value of the wrong type, or null for index 0, makes the
		/// cast throw.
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
				case 8:
					Ability = (AbilityMaster)value;
					break;
			}
		}
		
		/// <summary>
		/// The repository is stored on this instance and passed on to the grades and the ability;
		/// null children are skipped.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
			if (Ability != null) Ability.SetRepository(repository);
		}
	}
}
