/*
 * Models a quest condition measured by a count of unique users, carried as a single indexed record
 * field. The static constructor registers that one-field layout and a parameterless factory with
 * TypeRepository. The four explicit accessors read or write UniqueUserCount at index 0 only.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary> 帝国攻撃条件を表現します </summary>
    public partial class QuestCompletionAttackEmpire : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        #region Constructors
        static QuestCompletionAttackEmpire()
        {
            var targetType = typeof(QuestCompletionAttackEmpire);
            // 10th entry in the base class's merged type list.
            const int valId = 10;
            var selfFields = new[] {
                new RecordFieldInfo(typeof(int), "unique_user_count", 0, true),
                };
            Func<object, IRecordAccessor> valGeneric = null;
            var typeInfo = new MergedChildTypeInfo(
                typeof(QuestCompletionAttackEmpire),
                selfFields,
                -1992040041,
                () => new QuestCompletionAttackEmpire()
                , valId
                , valGeneric
                );
            TypeRepository.Register(targetType, typeInfo);
        }

        /// <summary>
        /// Index 0 boxes UniqueUserCount; any other index gives null rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return UniqueUserCount;
                default:
                    {
                        break;
                    }
            }
            return null;
        }

        /// <summary>
        /// Returns the count as a Number for index 0, default(Number) otherwise.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return UniqueUserCount;
                default:
                    {
                        break;
                    }
            }
            return default(Number);
        }

        /// <summary>
        /// Index 0 unboxes to int: a null value throws NullReferenceException and a value boxed as
        /// another type throws InvalidCastException. Other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    {
                        UniqueUserCount = (int)value;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Takes the Number as int for index 0 and ignores the rest.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    {
                        UniqueUserCount = value;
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

    partial class QuestCompletionAttackEmpire
    {
        #region Field

        /// <summary>
        /// Matches the case New uses to create this class.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.AttackEmpire;

        #endregion
    }

    partial class QuestCompletionAttackEmpire
    {
        #region Constructor

        public QuestCompletionAttackEmpire()
        {
        }

        /// <summary>
        /// Sets the only field, the same as creating an empty instance and calling Set(0,
        /// uniqueUserCount).
        /// </summary>
        public QuestCompletionAttackEmpire(int uniqueUserCount)
        {
            UniqueUserCount = uniqueUserCount;
        }

        #endregion

        #region Field

        /// <summary> 対象のユニークユーザ数。 </summary>
        public int UniqueUserCount { get; set; }

        #endregion
    }
}
