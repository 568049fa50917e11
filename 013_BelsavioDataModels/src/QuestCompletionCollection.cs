/*
 * Models a quest condition on gathering an amount of a resource, optionally tied to one
 * ResourceType, as two indexed record fields. The static constructor registers the layout and
 * factory with TypeRepository. Index 0 holds a nullable enum, so the numeric accessors pass it
 * through int? on the way to and from Number, while index 1 is a plain int.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    /// <summary> リソース収集条件を表現します </summary>
    public partial class QuestCompletionCollection : QuestCompletion, IRecordAccessor, IRecordNumberAccessor
    {
        #region Constructors
        static QuestCompletionCollection()
        {
            var targetType = typeof(QuestCompletionCollection);
            // 11th entry in the base class's merged type list.
            const int valId = 11;
            var selfFields = new[] {
                new RecordFieldInfo(typeof(ResourceType?), "resource_type", 0, true),
                new RecordFieldInfo(typeof(int), "resource_value", 1, true),
                };
            Func<object, IRecordAccessor> valGeneric = null;
            var typeInfo = new MergedChildTypeInfo(
                typeof(QuestCompletionCollection),
                selfFields,
                2124406105,
                () => new QuestCompletionCollection()
                , valId
                , valGeneric
                );
            TypeRepository.Register(targetType, typeInfo);
        }

        /// <summary>
        /// Index 0 boxes the nullable enum, giving null when no resource type is set; other indices
        /// give null too.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.ResourceType;
                case 1: return ResourceValue;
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
                // Casts to int? first so the value can be converted to Number; a null type stays
                // null through the cast.
                case 0: return (int?)this.ResourceType;
                case 1: return ResourceValue;
                default:
                    {
                        break;
                    }
            }
            return default(Number);
        }

        /// <summary>
        /// Index 0 accepts null or a boxed ResourceType; index 1 needs a boxed int and throws on
        /// null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    {
                        this.ResourceType = (ResourceType?)value;
                        break;
                    }

                case 1:
                    {
                        ResourceValue = (int)value;
                        break;
                    }

                default:
                    {
                        break;
                    }
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    {
                        // Reverses GetNumber's path, from Number to int? and then to
                        // ResourceType?. An enum cast does not check membership, so a number with
                        // no matching member is still stored as that value.
                        this.ResourceType = (ResourceType?)(int?)value;
                        break;
                    }

                case 1:
                    {
                        ResourceValue = value;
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

    partial class QuestCompletionCollection
    {
        #region Field

        /// <summary>
        /// Matches the case New uses to create this class.
        /// </summary>
        public override QuestCompletionType Discriminator => QuestCompletionType.Collection;

        #endregion
    }

    partial class QuestCompletionCollection
    {
        #region Constructor

        public QuestCompletionCollection()
        {
        }

        public QuestCompletionCollection(ResourceType? resourceType, int resourceValue)
        {
            this.ResourceType = resourceType;
            ResourceValue = resourceValue;
        }

        #endregion

        #region Field

        /// <summary> 対象のリソース </summary>
        public ResourceType? ResourceType { get; set; }

        /// <summary> 対象のリソースの溜まっている量 </summary>
        public int ResourceValue { get; set; }

        #endregion
    }
}
