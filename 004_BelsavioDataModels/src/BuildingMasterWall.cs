/*
 * Describes the wall building kind, tied to healing jobs, and picks a repair popup from the
 * wounded defense soldiers. The popup check asks HealingTypeExtensions whether soldiers need
 * healing and no matching healing job is already among the related jobs. It tries light mode first
 * when a war event light mode holder is present. Otherwise the class carries only the shared
 * building fields, registered by the static constructor and read or written by index through
 * IRecordAccessor.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
 
namespace Belsavio.DataModels // Auto Generated. Do not modify.
{
	public class BuildingMasterWall : BuildingMaster, GeneratedCommon.Reflection.IRecordAccessor, IDependent<MasterRepository>
	{
		public override IEnumerable<JobType> RelatedJobTypes
		{
			get { return new[] {JobType.Healing}; }
		}
		
		/// <summary>
		/// The light-mode branch comes first. When the holder has an Item and light-mode healing
		/// applies, the result is CanRepairingLightMode even if normal repairing would also apply.
		/// Otherwise the normal defense soldier check decides between CanRepairing and None.
		/// </summary>
		internal override BuildingPopupState GetCurrentPopupState(INotifyItemChangedInventory<Job> relatedJobs, SyncRepository _inventories)
		{
			if (_inventories.EventRepository.GetWarEventLightModeHolder().Item != null
			    &&  HealingType.DefenseSoldierLightMode.HasHealingPopupState(_inventories.DefenseSoldierRepository, relatedJobs))
			{
				return BuildingPopupState.CanRepairingLightMode;
			}
			else if (HealingType.DefenseSoldier.HasHealingPopupState(_inventories.DefenseSoldierRepository, relatedJobs))
			{
				return BuildingPopupState.CanRepairing;
			}
			
			return BuildingPopupState.None;
		}
		
		public override BuildingMasterType Discriminator
		{
			get { return BuildingMasterType.Wall; }
		}
		
		public BuildingMasterWall()
		{
		}
		
		/// <summary>
		/// Null grades or place ids leave those properties unassigned. Otherwise grades pass
		/// through DeepClone and the ids go into a new array.
		/// </summary>
		public BuildingMasterWall(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, IEnumerable<BuildingGradeMaster> grades, IEnumerable<int> recommendedPlaceIds)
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

		public BuildingMasterWall(BuildingMasterWall x)
			: this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds)
		{
		}
		
		/// <summary>
		/// The eight entries match cases 0 to 7 in Get and Set.
		/// </summary>
		static BuildingMasterWall()
		{
			var _MergedType = typeof (BuildingMasterWall);
			TypeRepository.Register(_MergedType, new MergedChildTypeInfo(typeof(BuildingMasterWall), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(string), "description", 1),
				new RecordFieldInfo(typeof(string), "name", 2),
				new RecordFieldInfo(typeof(bool?), "is_inside", 3),
				new RecordFieldInfo(typeof(int?), "max_construction", 4),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", 5),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7),
			}, -103870486, New, 2));
		}
		
		private static BuildingMasterWall New()
		{
			return new BuildingMasterWall();
		}
		
		/// <summary>
		/// Any index past 7 falls through to null.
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
		/// Unknown indexes are ignored, and a value of the wrong type throws in its cast.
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
		/// Stores the repository and forwards it to the grades when they are present.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
	}
}
