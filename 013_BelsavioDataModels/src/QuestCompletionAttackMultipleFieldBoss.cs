/*
 * Models a quest condition on attacking one field boss a number of times, as two indexed record
 * fields plus a link to the boss master. The static constructor registers the layout and factory
 * with TypeRepository, and the accessors map index 0 to MasterId and 1 to Count. Once a master
 * repository is supplied through IDependent, FieldBossMaster resolves MasterId against it on every
 * read.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary> フィールドボス複数回攻撃条件を表現します </summary>
    public partial class QuestCompletionAttackMultipleFieldBoss : QuestCompletion, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        #region Constructors
        static QuestCompletionAttackMultipleFieldBoss()
        {
            var targetType = typeof(QuestCompletionAttackMultipleFieldBoss);
            // 24th entry in the base class's merged type list.
            const int valId = 24;
            // master_id at index 0 and count at index 1, both plain ints.
            var selfFields = new[] {
                new RecordFieldInfo(typeof(int), "master_id", 0, true),
                new RecordFieldInfo(typeof(int), "count", 1, true),
                };
            Func<object, IRecordAccessor> valGeneric = null;
            var typeInfo = new MergedChildTypeInfo(
                typeof(QuestCompletionAttackMultipleFieldBoss),
                selfFields,
                1975017647,
                () => new QuestCompletionAttackMultipleFieldBoss()
                , valId
                , valGeneric
                );
            TypeRepository.Register(targetType, typeInfo);
        }

        /// <summary>
        /// Indices outside 0 and 1 give null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return MasterId;
                case 1: return Count;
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
                case 0: return MasterId;
                case 1: return Count;
                default:
                    {
                        break;
                    }
            }
            return default(Number);
        }

        /// <summary>
        /// Both indices unbox to int, so a null value at either throws; unknown indices are
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    {
                        MasterId = (int)value;
                        break;
                    }

                case 1:
                    {
                        Count = (int)value;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Converts the Number to int at either index.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    {
                        MasterId = value;
                        break;
                    }

                case 1:
                    {
                        Count = value;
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

    partial class QuestCompletionAttackMultipleFieldBoss
    {
        #region Field

        public override QuestCompletionType Discriminator => QuestCompletionType.AttackMultipleFieldBoss;

        #endregion
    }

    partial class QuestCompletionAttackMultipleFieldBoss
    {
        #region Constructor

        public QuestCompletionAttackMultipleFieldBoss()
        {
        }

        /// <summary>
        /// masterId goes to index 0 and count to index 1; for example, (5, 3) stores MasterId 5 and
        /// Count 3.
        /// </summary>
        public QuestCompletionAttackMultipleFieldBoss(int masterId, int count)
        {
            MasterId = masterId;
            Count = count;
        }

        #endregion

        #region Field

        /// <summary> マスターID </summary>
        public int MasterId { get; set; }

        /// <summary> 回数 </summary>
        public int Count { get; set; }

        #endregion

        #region Dependent

        /// <summary>
        /// Writes the shared _masters field, which FieldBossMaster reads through MasterRepository.
        /// Reading FieldBossMaster before this call throws NullReferenceException. Nothing is
        /// cached, so a changed MasterId is looked up again on the next read.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository) => this._masters = repository;

        #endregion

        #region Relation Member

        /// <summary> フィールドボスのマスター </summary>
        public FieldBossMaster FieldBossMaster => this.MasterRepository.GetFieldBoss(MasterId);

        #endregion

    }
}
