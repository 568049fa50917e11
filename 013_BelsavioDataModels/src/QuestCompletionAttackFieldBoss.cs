/*
 * Models a quest condition keyed by a field boss grade, held in one indexed record field. The
 * static constructor gives TypeRepository the field layout and factory, and the explicit accessors
 * expose Grade at index 0 for serialization. Grade is a plain int here, so unlike the gallery
 * variants it cannot be absent.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary> フィールドボス攻撃条件を表現します </summary>
    public partial class QuestCompletionAttackFieldBoss : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        #region Constructors
        static QuestCompletionAttackFieldBoss()
        {
            var targetType = typeof(QuestCompletionAttackFieldBoss);
            // 8th entry in the base class's merged type list.
            const int valId = 8;
            var selfFields = new[] {
                new RecordFieldInfo(typeof(int), "grade", 0, true),
                };
            Func<object, IRecordAccessor> valGeneric = null;
            var typeInfo = new MergedChildTypeInfo(
                typeof(QuestCompletionAttackFieldBoss),
                selfFields,
                1629207544,
                () => new QuestCompletionAttackFieldBoss()
                , valId
                , valGeneric
                );
            TypeRepository.Register(targetType, typeInfo);
        }

        /// <summary>
        /// Only index 0 is mapped; other indices return null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Grade;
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
                case 0: return Grade;
                default:
                    {
                        break;
                    }
            }
            return default(Number);
        }

        /// <summary>
        /// Index 0 requires a boxed int, so null throws on unboxing; other indices are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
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
        /// Converts the Number to int for index 0.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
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

    partial class QuestCompletionAttackFieldBoss
    {
        #region Field

        /// <summary>
        /// Matches the case New uses to create this class.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.AttackFieldBoss;

        #endregion
    }

    partial class QuestCompletionAttackFieldBoss
    {
        #region Constructor

        public QuestCompletionAttackFieldBoss()
        {
        }

        /// <summary>
        /// Same as an empty instance followed by Set(0, grade).
        /// </summary>
        public QuestCompletionAttackFieldBoss(int grade)
        {
            Grade = grade;
        }

        #endregion

        #region Field

        /// <summary> グレード </summary>
        public int Grade { get; set; }

        #endregion
    }
}
