/*
 * Describes the prison building kind, tied to capturing jobs, carrying an array of capturing
 * abilities on top of the shared building fields. The static constructor registers the nine-field
 * layout that the IRecordAccessor Get and Set switches index into. SetRepository stores the master
 * repository and passes it to the grades.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
 
namespace Belsavio.DataModels // Auto Generated. Do not modify.
{
	public class BuildingMasterPrison : BuildingMaster, GeneratedCommon.Reflection.IRecordAccessor, IDependent<MasterRepository>
	{
		public override IEnumerable<JobType> RelatedJobTypes
		{
			get { return new[] {JobType.Capturing}; }
		}
		
		public override BuildingMasterType Discriminator
		{
			get { return BuildingMasterType.Prison; }
		}
		
		public CapturingAbility[] Abilities { get; set; }
		
		public BuildingMasterPrison()
		{
		}
		
		/// <summary>
		/// Each ability goes through DeepClone into a new array, and a null argument leaves the
		/// matching property unassigned.
		/// </summary>
		public BuildingMasterPrison(int id, string description, string name, bool? isInside, int? maxConstruction, int? deletionSeconds, IEnumerable<BuildingGradeMaster> grades, IEnumerable<int> recommendedPlaceIds, IEnumerable<CapturingAbility> abilities)
		{
			Id = id;
			Description = description;
			Name = name;
			IsInside = isInside;
			MaxConstruction = maxConstruction;
			DeletionSeconds = deletionSeconds;
			if (grades != null) Grades = grades.Select(a => a.DeepClone()).ToArray();
			if (recommendedPlaceIds != null) RecommendedPlaceIds = recommendedPlaceIds.ToArray();
			if (abilities != null) Abilities = abilities.Select(a => a.DeepClone()).ToArray();
		}

		/// <summary>
		/// Delegates to the full constructor, so each grade and ability of the source is passed
		/// through DeepClone again.
		/// </summary>
		public BuildingMasterPrison(BuildingMasterPrison x)
			: this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds, x.Abilities)
		{
		}
		
		/// <summary>
		/// Entry indexes 0 to 8 must stay in step with the Get and Set switches below. New is
		/// registered as the factory for empty instances.
		/// </summary>
		static BuildingMasterPrison()
		{
			var _MergedType = typeof (BuildingMasterPrison);
			TypeRepository.Register(_MergedType, new MergedChildTypeInfo(typeof(BuildingMasterPrison), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0),
				new RecordFieldInfo(typeof(string), "description", 1),
				new RecordFieldInfo(typeof(string), "name", 2),
				new RecordFieldInfo(typeof(bool?), "is_inside", 3),
				new RecordFieldInfo(typeof(int?), "max_construction", 4),
				new RecordFieldInfo(typeof(int?), "deletion_seconds", 5),
				new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6),
				new RecordFieldInfo(typeof(int[]), "recommended_place_ids", 7),
				new RecordFieldInfo(typeof(CapturingAbility[]), "abilities", 8),
			}, -1666257083, New, 18));
		}
		
		private static BuildingMasterPrison New()
		{
			return new BuildingMasterPrison();
		}
		
		/// <summary>
		/// An index with no case, such as 9 or -1, returns null.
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
					return Abilities;
			}
			
			return null;
		}
		
		/// <summary>
		/// Unknown indexes do nothing. A mismatched type fails in the cast, and null throws for
		/// index 0 because an int cannot be unboxed from null.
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
					Abilities = (CapturingAbility[])value;
					break;
			}
		}
		
		/// <summary>
		/// Only the grades receive the repository here, and a null Grades array is skipped.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Grades != null) Grades.SetRepository(repository);
		}
	}
}
