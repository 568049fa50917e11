/*
 * Describes the smithy building kind, tied to creating and upgrading equipment, and shows a popup
 * while a crafted-equipment badge has a positive count. Besides the shared building fields it
 * holds two lists of drama ids. The two master properties at the end turn those ids into
 * DramaMaster objects through the repository stored by SetRepository, so they work only after
 * SetRepository has run. The static constructor registers the ten-field layout that Get and Set
 * index into.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
 
namespace Belsavio.DataModels // Auto Generated. Do not modify.
{
	public class BuildingMasterSmithy : BuildingMaster, GeneratedCommon.Reflection.IRecordAccessor, IDependent<MasterRepository>
	{
		public override IEnumerable<JobType> RelatedJobTypes
		{
			get { return new[] {JobType.CreateEquipment, JobType.UpgradeEquipment}; }
		}
		
		/// <summary>
		/// Only badges of type CraftedEquipment with Count above zero matter; a CraftedEquipment
		/// badge with Count 0 still gives None.
		/// </summary>
		internal override BuildingPopupState GetCurrentPopupState(INotifyItemChangedInventory<Job> relatedJobs, SyncRepository _inventories)
		{
			return _inventories.Badges.Items.Any(x => x.Type == BadgeType.CraftedEquipment && x.Count > 0) ? BuildingPopupState.HasCraftedEquipments : BuildingPopupState.None;
		}
		
		public override BuildingMasterType Discriminator
		{
			get { return BuildingMasterType.Smithy; }
		}
		
		public int[] GreatSuccessDramaIds { get; set; }
		
		public int[] InstanceAbilityRedrawDramaIds { get; set; }
		
		public BuildingMasterSmithy()
		{
		}
		
		/// <summary>
		/// The two drama id lists are copied into new arrays with ToArray, and null arguments leave
		/// the matching properties unassigned.
		/// </summary>
		public BuildingMasterSmithy(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, IEnumerable<BuildingGradeMaster> grades, IEnumerable<int> recommendedPlaceIds, IEnumerable<int> greatSuccessDramaIds, IEnumerable<int> instanceAbilityRedrawDramaIds)
		{
			Id = id;
			Description = description;
			Name = name;
			IsInside = isInside;
			MaxConstruction = maxConstruction;
			DeletionSeconds = deletionSeconds;
			if (grades != null) Grades = grades.Select(a => a.DeepClone()).ToArray();
			if (recommendedPlaceIds != null) RecommendedPlaceIds = recommendedPlaceIds.ToArray();
			if (greatSuccessDramaIds != null) GreatSuccessDramaIds = greatSuccessDramaIds.ToArray();
			if (instanceAbilityRedrawDramaIds != null) InstanceAbilityRedrawDramaIds = instanceAbilityRedrawDramaIds.ToArray();
		}

		/// <summary>
		/// Reuses the full constructor, so grades are cloned and id arrays copied the same way.
		/// </summary>
		public BuildingMasterSmithy(BuildingMasterSmithy x)
			: this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds, x.GreatSuccessDramaIds, x.InstanceAbilityRedrawDramaIds)
		{
		}
		
		/// <summary>
		/// Indexes 8 and 9 here must match the drama id cases in Get and Set.
		/// </summary>
		static BuildingMasterSmithy()
		{
			var _MergedType = typeof (BuildingMasterSmithy);
			TypeRepository.Register(_MergedType, new MergedChildTypeInfo(typeof(BuildingMasterSmithy), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(string), "description", 1),
				new RecordFieldInfo(typeof(string), "name", 2),
				new RecordFieldInfo(typeof(bool?), "is_inside", 3),
				new RecordFieldInfo(typeof(int?), "max_construction", 4),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", 5),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7),
				new RecordFieldInfo(typeof(int[]), "great_success_drama_ids", 8),
				new RecordFieldInfo(typeof(int[]), "instance_ability_redraw_drama_ids", 9),
			}, -925031565, New, 15));
		}
		
		private static BuildingMasterSmithy New()
		{
			return new BuildingMasterSmithy();
		}
		
		/// <summary>
		/// Returns null for any index outside 0 to 9.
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
					return GreatSuccessDramaIds;
				case 9:
					return InstanceAbilityRedrawDramaIds;
			}
			
			return null;
		}
		
		/// <summary>
		/// Ignores unknown indexes, and casting a wrong-typed value throws.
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
					GreatSuccessDramaIds = (int[])value;
					break;
				case 9:
					InstanceAbilityRedrawDramaIds = (int[])value;
					break;
			}
		}
		
		/// <summary>
		/// Stores the repository that the drama master properties below read through _masters, then
		/// passes it to the grades when they are not null.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
		
		/// <summary>
		/// The LINQ query is deferred, so each enumeration looks every id up again through
		/// _masters.GetDrama. With ids {3, 7}, each pass makes two lookups.
		/// </summary>
		public IEnumerable<DramaMaster> GreatSuccessDramaMasters { get { return GreatSuccessDramaIds.Select(x => _masters.GetDrama(x)); } }
		
		/// <summary>
		/// Same deferred lookup as above, over the redraw drama ids.
		/// </summary>
		public IEnumerable<DramaMaster> InstanceAbilityRedrawDramaMasters { get { return InstanceAbilityRedrawDramaIds.Select(x => _masters.GetDrama(x)); } }
	}
}
