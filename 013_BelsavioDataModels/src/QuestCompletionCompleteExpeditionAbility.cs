/*
 * Models a quest condition expressed as a single execution count, stored as one indexed record
 * field. The static constructor registers the layout and factory with TypeRepository, and the
 * explicit accessors read and write Count at index 0 only. This class is the last entry in the
 * base class's merged type list.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary> 遠征能力を達成する条件を表現します </summary>
    public partial class QuestCompletionCompleteExpeditionAbility : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        #region Constructors
        static QuestCompletionCompleteExpeditionAbility()
        {
            var targetType = typeof(QuestCompletionCompleteExpeditionAbility);
            // 30th and last entry in the merged list, so valId 30.
            const int valId = 30;
            var selfFields = new[] {
                new RecordFieldInfo(typeof(int), "count", 0, true),
                };
            Func<object, IRecordAccessor> valGeneric = null;
            var typeInfo = new MergedChildTypeInfo(
                typeof(QuestCompletionCompleteExpeditionAbility),
                selfFields,
                1077353733,
                () => new QuestCompletionCompleteExpeditionAbility()
                , valId
                , valGeneric
                );
            TypeRepository.Register(targetType, typeInfo);
        }

        /// <summary>
        /// Index 0 boxes Count; other indices give null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Count;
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
                case 0: return Count;
                default:
                    {
                        break;
                    }
            }
            return default(Number);
        }

        /// <summary>
        /// Index 0 unboxes to int, so a null value throws NullReferenceException; other indices are
        /// ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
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
        /// Converts the Number to int at index 0.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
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

    partial class QuestCompletionCompleteExpeditionAbility
    {
        #region Field

        /// <summary>
        /// Matches the case New uses to create this class.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.CompleteExpeditionAbility;

        #endregion
    }

    partial class QuestCompletionCompleteExpeditionAbility
    {
        #region Constructor

        public QuestCompletionCompleteExpeditionAbility()
        {
        }

        /// <summary>
        /// Same as an empty instance followed by Set(0, count).
        /// </summary>
        public QuestCompletionCompleteExpeditionAbility(int count)
        {
            Count = count;
        }

        #endregion

        #region Field

        /// <summary> 実行数 </summary>
        public int Count { get; set; }

        #endregion
    }
}
