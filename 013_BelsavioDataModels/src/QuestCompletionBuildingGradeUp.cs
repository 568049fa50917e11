/*
 * Models a quest condition on buildings of one kind reaching a grade, with three indexed record
 * fields and a link to the building master. The static constructor registers the field layout and
 * factory with TypeRepository, and the accessors map index 0 to BuildingMasterId, 1 to Count and 2
 * to Grade. QuestCompletion.New also returns this class for any discriminator it has no case for.
 * An empty instance of it can therefore come from an unrecognised condition type.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary> 施設のレベルアップ条件を表現します </summary>
    public partial class QuestCompletionBuildingGradeUp : QuestCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        #region Constructors
        static QuestCompletionBuildingGradeUp()
        {
            var targetType = typeof(QuestCompletionBuildingGradeUp);
            // First entry in the base class's merged type list, hence valId 1.
            const int valId = 1;
            // Index order is id, count, grade, and the constructor arguments follow the same
            // order.
            var selfFields = new[] {
                new RecordFieldInfo(typeof(int), "building_master_id", 0, true),
                new RecordFieldInfo(typeof(int), "count", 1, true),
                new RecordFieldInfo(typeof(int), "grade", 2, true),
                };
            Func<object, IRecordAccessor> valGeneric = null;
            var typeInfo = new MergedChildTypeInfo(
                typeof(QuestCompletionBuildingGradeUp),
                selfFields,
                -1909550933,
                () => new QuestCompletionBuildingGradeUp()
                , valId
                , valGeneric
                );
            TypeRepository.Register(targetType, typeInfo);
        }

        /// <summary>
        /// Indices outside 0 to 2 give null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return BuildingMasterId;
                case 1: return Count;
                case 2: return Grade;
                default:
                    {
                        break;
                    }
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return BuildingMasterId;
                case 1: return Count;
                case 2: return Grade;
                default:
                    {
                        break;
                    }
            }
            return default(Number);
        }

        /// <summary>
        /// All three indices unbox to int, so a null value throws; other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    {
                        BuildingMasterId = (int)value;
                        break;
                    }

                case 1:
                    {
                        Count = (int)value;
                        break;
                    }

                case 2:
                    {
                        Grade = (int)value;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Converts the Number to int at each index.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    {
                        BuildingMasterId = value;
                        break;
                    }

                case 1:
                    {
                        Count = value;
                        break;
                    }

                case 2:
                    {
                        Grade = value;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }


        #endregion
    }

    partial class QuestCompletionBuildingGradeUp
    {
        #region Field

        /// <summary>
        /// New's fallback branch also produces this type, so this can report BuildingGradeUp for an
        /// instance requested with another value.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.BuildingGradeUp;

        #endregion
    }

    partial class QuestCompletionBuildingGradeUp
    {
        #region Constructor

        public QuestCompletionBuildingGradeUp()
        {
        }

        /// <summary>
        /// Arguments follow index order; for example, (7, 2, 4) stores BuildingMasterId 7, Count 2
        /// and Grade 4.
        /// </summary>
        public QuestCompletionBuildingGradeUp(int buildingMasterId, int count, int grade)
        {
            BuildingMasterId = buildingMasterId;
            Count = count;
            Grade = grade;
        }

        #endregion

        #region Field

        /// <summary> どの施設が対象か </summary>
        public int BuildingMasterId { get; set; }

        /// <summary> 現在いくつ建設しているか </summary>
        public int Count { get; set; }

        /// <summary> 対象のグレード </summary>
        public int Grade { get; set; }

        #endregion

        #region Dependent

        /// <summary>
        /// Writes the shared _masters field that BuildingMaster reads through MasterRepository.
        /// BuildingMaster looks up BuildingMasterId on each read and throws NullReferenceException
        /// if no repository has been set.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => this._masters = repository;

        #endregion

        #region Relation Member

        /// <summary> 対象の施設のマスター </summary>
        public BuildingMaster BuildingMaster => this.MasterRepository.GetBuilding(BuildingMasterId);

        #endregion

    }
}
