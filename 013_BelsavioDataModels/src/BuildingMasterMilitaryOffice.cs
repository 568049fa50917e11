/*
 * Models one military-office-type building master record and registers its field layout so that
 * generic record code can create it and move values in and out by index. The static constructor
 * supplies TypeRepository with the field table, a factory and a discriminator value. Four explicit
 * interface methods translate indexes to properties, two of them restricted to the numeric indexes
 * 0, 3, 4 and 5. SetRepository, called once the fields are filled, shares the MasterRepository
 * with this record and its Grades.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 詰所タイプの施設マスター
    /// </summary>
    /// <remarks><see cref="BuildingMaster.Discriminator"/>が<see cref="BuildingMasterType.MilitaryOffice"/>のとき、
    /// このクラスのインスタンスになりえます。あわせて参照してください。</remarks>
    public class BuildingMasterMilitaryOffice : BuildingMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <inheritdoc cref="BuildingMaster.Discriminator"/>
        public override BuildingMasterType Discriminator => BuildingMasterType.MilitaryOffice;

        /// <summary>
        /// 作成します。
        /// </summary>
        public BuildingMasterMilitaryOffice() { }

        /// <summary>
        /// 作成します。
        /// </summary>
        /// <param name="id"><see cref="Id"/>プロパティに設定する値。</param>
        /// <param name="description"><see cref="Description"/>プロパティに設定する値。</param>
        /// <param name="name"><see cref="Name"/>プロパティに設定する値。</param>
        /// <param name="isInside"><see cref="IsInside"/>プロパティに設定する値。</param>
        /// <param name="maxConstruction"><see cref="MaxConstruction"/>プロパティに設定する値。</param>
        /// <param name="deletionSeconds"><see cref="DeletionSeconds"/>プロパティに設定する値。</param>
        /// <param name="grades"><see cref="Grades"/>プロパティに設定する値。</param>
        /// <param name="recommendedPlaceIds"><see cref="RecommendedPlaceIds"/>プロパティに設定する値。</param>
        public BuildingMasterMilitaryOffice(
            Int32 id,
            String description,
            String name,
            Boolean? isInside,
            Int32? maxConstruction,
            Int32? deletionSeconds,
            BuildingGradeMaster[] grades,
            Int32[] recommendedPlaceIds)
        {
            // Fills the properties directly in field-index order 0 to 7; no argument is checked,
            // so nulls are kept as they are.
            Id = id;
            Description = description;
            Name = name;
            IsInside = isInside;
            MaxConstruction = maxConstruction;
            DeletionSeconds = deletionSeconds;
            Grades = grades;
            RecommendedPlaceIds = recommendedPlaceIds;
        }

        #region Register

        /// <summary>
        /// Runs before the class is first used and only once, so the type is not in TypeRepository
        /// until BuildingMasterMilitaryOffice is referenced.
        /// </summary>
        static BuildingMasterMilitaryOffice()
        {
            var type = typeof(BuildingMasterMilitaryOffice);
            var id = -420394316;
            // Relies on the parameterless constructor; the new instance's properties are default
            // until the Set methods assign them.
            var createInstance = new Func<Object>(() => new BuildingMasterMilitaryOffice());
            // 17 is this class's discriminator value; every sibling building master class here
            // uses another number.
            Int32? discriminatorValue = 17;
            // Indexes here and the case labels below must agree. For instance, "grades" at 6 is
            // case 6 in Get and Set, and it is absent from the numeric switches because its
            // isNumber is false.
            var fields = new RecordFieldInfo[] {
                new RecordFieldInfo(typeof(Int32), "id", 0, isNumber: true),
                new RecordFieldInfo(typeof(String), "description", 1, isNumber: false),
                new RecordFieldInfo(typeof(String), "name", 2, isNumber: false),
                new RecordFieldInfo(typeof(Boolean?), "is_inside", 3, isNumber: true),
                new RecordFieldInfo(typeof(Int32?), "max_construction", 4, isNumber: true),
                new RecordFieldInfo(typeof(Int32?), "deletion_seconds", 5, isNumber: true),
                new RecordFieldInfo(typeof(BuildingGradeMaster[]), "grades", 6, isNumber: false),
                new RecordFieldInfo(typeof(Int32[]), "recommended_place_ids", 7, isNumber: false),
            };
            var typeInfo = new MergedChildTypeInfo(typeof(BuildingMasterMilitaryOffice), fields, id, createInstance, discriminatorValue);
            // Makes the type's field table, identifier, factory and discriminator value available
            // through TypeRepository.
            TypeRepository.Register(type, typeInfo);
        }

        #endregion

        #region IRecordAccessor

        Object IRecordAccessor.Get(int index)
        {
            // Value-type properties come back boxed, and nullable ones with no value come back as
            // null.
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
            }
            // Reached for any index other than 0 to 7, so callers must check the index themselves
            // if null is meaningful.
            return null;
        }

        #endregion

        #region IRecordNumberAccessor

        GeneratedCommon.Serialization.Number IRecordNumberAccessor.GetNumber(int index)
        {
            // Converts the numeric fields explicitly to Number; the other indexes are not handled.
            switch (index)
            {
                case 0:
                    return (GeneratedCommon.Serialization.Number)Id;
                case 3:
                    return (GeneratedCommon.Serialization.Number)IsInside;
                case 4:
                    return (GeneratedCommon.Serialization.Number)MaxConstruction;
                case 5:
                    return (GeneratedCommon.Serialization.Number)DeletionSeconds;
            }
            // Indexes 1, 2, 6 and 7, and any other unhandled index, yield default(Number).
            return default;
        }

        #endregion

        #region IRecordAccessor

        void IRecordAccessor.Set(int index, Object value)
        {
            // Index 0 needs a boxed Int32, and null there throws NullReferenceException. A
            // mismatched type throws InvalidCastException at any index, and an unmatched index
            // does nothing.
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

        #region IRecordNumberAccessor

        void IRecordNumberAccessor.SetNumber(int index, GeneratedCommon.Serialization.Number value)
        {
            // Only indexes 0, 3, 4 and 5 are written, matching the isNumber flags; anything else
            // is dropped.
            switch (index)
            {
                case 0:
                    Id = (Int32)value;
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
            }
        }

        #endregion

        #region IDependent

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // Skips Grades when it is null. Because only the array present now is reached, Grades
            // must be assigned before this call for its entries to get the repository.
            Grades?.SetRepository(repository);
        }

        #endregion
    }
}
