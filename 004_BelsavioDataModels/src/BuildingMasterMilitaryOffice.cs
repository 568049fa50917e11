/*
 * Stores a military office building record, a BuildingMaster variant whose eight fields can be
 * read and written by position. Its static constructor registers a MergedChildTypeInfo carrying
 * those fields at indices 0 to 7, the New factory, and the MilitaryOffice enum value cast to int
 * as discriminator, matching the Discriminator override. Get and Set switch over the same indices.
 * Construction fills the fields, and SetRepository, called after that, stores the MasterRepository
 * and forwards it to the Grades array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using Belsavio.DataModels;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class BuildingMasterMilitaryOffice : BuildingMaster, IRecordAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Reports MilitaryOffice, the same enum member passed as discriminatorValue below; the two
        /// must stay identical.
        /// </summary>
        public override BuildingMasterType Discriminator => BuildingMasterType.MilitaryOffice;

        #region IRecordAccessor

        /// <summary>
        /// Executes once per type, before its first use. A field's position here must equal its
        /// case number in Get and Set, or values end up in the wrong property.
        /// </summary>
        static BuildingMasterMilitaryOffice()
        {
        
            var recordTypeInfo = new MergedChildTypeInfo(
                typeof(BuildingMasterMilitaryOffice),
                new[]
                {
                    new RecordFieldInfo(typeof(Int32), @"id", 0),
                    new RecordFieldInfo(typeof(String), @"description", 1),
                    new RecordFieldInfo(typeof(String), @"name", 2),
                    new RecordFieldInfo(typeof(Boolean?), @"is_inside", 3),
                    new RecordFieldInfo(typeof(Int32?), @"max_construction", 4),
                    new RecordFieldInfo(typeof(Int32?), @"deletion_seconds", 5),
                    new RecordFieldInfo(typeof(BuildingGradeMaster[]), @"grades", 6),
                    new RecordFieldInfo(typeof(Int32[]), @"recommended_place_ids", 7),
                },
                +1888303093,
                New,
                discriminatorValue: (int?)BuildingMasterType.MilitaryOffice
            );
            TypeRepository.Register(typeof(BuildingMasterMilitaryOffice), recordTypeInfo);
    
        }

        private static BuildingMasterMilitaryOffice New()
        {
            return new BuildingMasterMilitaryOffice();
        }

        /// <summary>
        /// Gives back the live arrays, not copies; an index outside 0 to 7 gives null, as does any
        /// nullable field left unset.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
        
            switch (index)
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
                default:
                    return null;
            }
            
        }
        /// <summary>
        /// The casts must match the registered types: Int32? at index 4 accepts null, Int32 at
        /// index 0 throws on null. Grades written here get no repository, so SetRepository has to
        /// follow. Unknown indices change nothing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Id = (Int32)value;
                    break;
                case 1:
                    Description = (String)value;
                    break;
                case 2:
                    Name = (String)value;
                    break;
                case 3:
                    IsInside = (Boolean?)value;
                    break;
                case 4:
                    MaxConstruction = (Int32?)value;
                    break;
                case 5:
                    DeletionSeconds = (Int32?)value;
                    break;
                case 6:
                    Grades = (BuildingGradeMaster[])value;
                    break;
                case 7:
                    RecommendedPlaceIds = (Int32[])value;
                    break;
            }
        }
        #endregion
        #region dependent
        public BuildingMasterMilitaryOffice()
        { }

        /// <summary>
        /// Both sequences are turned into new arrays, so the object never aliases the caller's
        /// data; grades go through DeepClone&lt;BuildingGradeMaster&gt;. For maxConstruction null
        /// and grades null, both properties stay null. The copy constructor calls this one and
        /// leaves _masters null.
        /// </summary>
        public BuildingMasterMilitaryOffice(Int32 id, String description, String name, Boolean? isInside, Int32? maxConstruction, Int32? deletionSeconds, IEnumerable<BuildingGradeMaster> grades, IEnumerable<Int32> recommendedPlaceIds)
        {
            Id = id;
            Description = description;
            Name = name;
            IsInside = isInside;
            MaxConstruction = maxConstruction;
            DeletionSeconds = deletionSeconds;
            if (grades != null)
            Grades = grades.Select(a => a.DeepClone<BuildingGradeMaster>()).ToArray();
            if (recommendedPlaceIds != null)
            RecommendedPlaceIds = recommendedPlaceIds.ToArray();
        }

        /// <summary>
        /// 複製/クローン
        /// </summary>
        public BuildingMasterMilitaryOffice(BuildingMasterMilitaryOffice x)
        :this(x.Id, x.Description, x.Name, x.IsInside, x.MaxConstruction, x.DeletionSeconds, x.Grades, x.RecommendedPlaceIds)
        { }

        /// <summary>
        /// Only a non-null Grades array receives the repository after it is stored.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Grades != null) Grades.SetRepository(repository);

        }
        #endregion
    }
}
