/*
 * Models the unlock conditions of a friendship story as a class family: an abstract base with no
 * fields of its own and three concrete kinds (a template level check, a story-read check and a
 * reward-plan description). Each kind reports itself through Discriminator. New builds an empty
 * instance from a kind value, so a reader can create the right subclass before filling its fields
 * by index. The base registers as a merged base that lists the three child types, and each child
 * registers its own field layout, so each class's accessors cover only that class's fields.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    /// <summary>
    /// The base carries no data; it provides the kind switch and the shared type for arrays that
    /// mix the three kinds.
    /// </summary>
    public abstract class ValiantFriendshipPointStoryCondition : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        
        /// <summary>
        /// Returns the enum's default value here, and each of the three subclasses overrides it
        /// with its own kind.
        /// </summary>
        public virtual ValiantFriendshipPointStoryConditionType Discriminator => default(ValiantFriendshipPointStoryConditionType);
        
        /// <summary>
        /// A kind that is not listed, including a value outside the enum, falls back to a Level
        /// condition rather than throwing. The result's type therefore can't tell an unknown kind
        /// apart from Level.
        /// </summary>
        public static ValiantFriendshipPointStoryCondition New(ValiantFriendshipPointStoryConditionType disc) => disc switch
        {
            ValiantFriendshipPointStoryConditionType.Level=>new ValiantFriendshipPointStoryConditionLevel(),
            ValiantFriendshipPointStoryConditionType.Read=>new ValiantFriendshipPointStoryConditionRead(),
            ValiantFriendshipPointStoryConditionType.RewardPlan=>new ValiantFriendshipPointStoryConditionRewardPlan(),
            _=>new ValiantFriendshipPointStoryConditionLevel(),
        };
        
        static ValiantFriendshipPointStoryCondition()
        {
            {
                var child = typeof(ValiantFriendshipPointStoryCondition);
                // Adding a kind means an entry in this array, a case in New and a registration in
                // the new subclass's own static constructor.
                var newChild = new Type[]{ typeof(ValiantFriendshipPointStoryConditionLevel), typeof(ValiantFriendshipPointStoryConditionRead), typeof(ValiantFriendshipPointStoryConditionRewardPlan) };
                TypeRepository.Register(child,
                    new MergedBaseTypeInfo(typeof(ValiantFriendshipPointStoryCondition),
                        new RecordFieldInfo[]{
                        },
                        1728012965,
                        newChild
                        , null
                    )
                );
            }
        }
        
        /// <summary>
        /// Protected, so instances come only from the subclasses, for example through New.
        /// </summary>
        protected ValiantFriendshipPointStoryCondition()
        {
        }
        
        /// <summary>
        /// The base has no fields, so every index reads as null or the default Number, and writes
        /// are dropped. Each subclass lists these interfaces again, which makes its own explicit
        /// implementations the ones that interface calls reach.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(Int32 index) => index switch
        {
            _ => null
        };
        
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(Int32 index) => index switch
        {
            _ => default(Number)
        }
        ;
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(Int32 index, Object value)
        {
            switch(index)
            {
                default: break;
            };
        }
        
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch(index)
            {
                default: break;
            };
        }
    }
    /// <summary>
    /// The Level kind, which pairs a template id with the level it must reach, both stored as ints.
    /// </summary>
    public class ValiantFriendshipPointStoryConditionLevel : ValiantFriendshipPointStoryCondition, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        
        public override ValiantFriendshipPointStoryConditionType Discriminator => ValiantFriendshipPointStoryConditionType.Level;
        
        public Int32 TemplateId { get; set; }
        
        public Int32 RequiredLevel { get; set; }
        
        public ValiantFriendshipPointStoryConditionLevel()
        {
        }
        
        public ValiantFriendshipPointStoryConditionLevel(Int32 templateId, Int32 requiredLevel)
        {
            TemplateId = templateId;
            RequiredLevel = requiredLevel;
        }
        
        /// <summary>
        /// Indexes 0 and 1 registered here are the cases the accessors below handle; template_id is
        /// 0 and required_level is 1.
        /// </summary>
        static ValiantFriendshipPointStoryConditionLevel()
        {
            {
                var child = typeof(ValiantFriendshipPointStoryConditionLevel);
                TypeRepository.Register(child,
                    new MergedChildTypeInfo(typeof(ValiantFriendshipPointStoryConditionLevel),
                        new RecordFieldInfo[]{
                            new RecordFieldInfo(typeof(Int32), "template_id", 0, true),
                            new RecordFieldInfo(typeof(Int32), "required_level", 1, true)
                        },
                        1691785541,
                        () => new ValiantFriendshipPointStoryConditionLevel()
                        , 1
                        , null
                    )
                );
            }
        }
        
        object GeneratedCommon.Reflection.IRecordAccessor.Get(Int32 index) => index switch
        {
            0 => TemplateId,
            1 => RequiredLevel,
            _ => null
        };
        
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(Int32 index) => index switch
        {
            0 => (Number)TemplateId,
            1 => (Number)RequiredLevel,
            _ => default(Number)
        }
        ;
        
        /// <summary>
        /// Both fields are ints, so Set needs boxed Int32 values, while SetNumber on the same
        /// indexes converts from a Number instead.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(Int32 index, Object value)
        {
            switch(index)
            {
                case 0:
                    TemplateId = (Int32)value;
                    break;
                case 1:
                    RequiredLevel = (Int32)value;
                    break;
                default: break;
            };
        }
        
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch(index)
            {
                case 0:
                    TemplateId = (Int32)value;
                    break;
                case 1:
                    RequiredLevel = (Int32)value;
                    break;
                default: break;
            };
        }
    }
    /// <summary>
    /// The Read kind, which names a single story by its int id.
    /// </summary>
    public class ValiantFriendshipPointStoryConditionRead : ValiantFriendshipPointStoryCondition, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        
        public override ValiantFriendshipPointStoryConditionType Discriminator => ValiantFriendshipPointStoryConditionType.Read;
        
        public Int32 StoryId { get; set; }
        
        public ValiantFriendshipPointStoryConditionRead()
        {
        }
        
        public ValiantFriendshipPointStoryConditionRead(Int32 storyId)
        {
            StoryId = storyId;
        }
        
        /// <summary>
        /// Registers one field, story_id at index 0, which is the only index its accessors handle.
        /// </summary>
        static ValiantFriendshipPointStoryConditionRead()
        {
            {
                var child = typeof(ValiantFriendshipPointStoryConditionRead);
                TypeRepository.Register(child,
                    new MergedChildTypeInfo(typeof(ValiantFriendshipPointStoryConditionRead),
                        new RecordFieldInfo[]{
                            new RecordFieldInfo(typeof(Int32), "story_id", 0, true)
                        },
                        604539431,
                        () => new ValiantFriendshipPointStoryConditionRead()
                        , 2
                        , null
                    )
                );
            }
        }
        
        object GeneratedCommon.Reflection.IRecordAccessor.Get(Int32 index) => index switch
        {
            0 => StoryId,
            _ => null
        };
        
        /// <summary>
        /// For example, GetNumber(0) converts StoryId to a Number, and GetNumber(1) gives the
        /// default Number.
        /// </summary>
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(Int32 index) => index switch
        {
            0 => (Number)StoryId,
            _ => default(Number)
        }
        ;
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(Int32 index, Object value)
        {
            switch(index)
            {
                case 0:
                    StoryId = (Int32)value;
                    break;
                default: break;
            };
        }
        
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch(index)
            {
                case 0:
                    StoryId = (Int32)value;
                    break;
                default: break;
            };
        }
    }
    /// <summary>
    /// The RewardPlan kind, whose registered record holds only a text description.
    /// </summary>
    public class ValiantFriendshipPointStoryConditionRewardPlan : ValiantFriendshipPointStoryCondition, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        
        public override ValiantFriendshipPointStoryConditionType Discriminator => ValiantFriendshipPointStoryConditionType.RewardPlan;
        
        public String Description { get; set; }
        
        public ValiantFriendshipPointStoryConditionRewardPlan()
        {
        }
        
        public ValiantFriendshipPointStoryConditionRewardPlan(String description)
        {
            Description = description;
        }
        
        static ValiantFriendshipPointStoryConditionRewardPlan()
        {
            {
                var child = typeof(ValiantFriendshipPointStoryConditionRewardPlan);
                // description is registered with false as its last flag, as are the string and
                // array fields in these models, while int, long, bool and enum fields get true.
                TypeRepository.Register(child,
                    new MergedChildTypeInfo(typeof(ValiantFriendshipPointStoryConditionRewardPlan),
                        new RecordFieldInfo[]{
                            new RecordFieldInfo(typeof(String), "description", 0, false)
                        },
                        -1706377446,
                        () => new ValiantFriendshipPointStoryConditionRewardPlan()
                        , 3
                        , null
                    )
                );
            }
        }
        
        object GeneratedCommon.Reflection.IRecordAccessor.Get(Int32 index) => index switch
        {
            0 => Description,
            _ => null
        };
        
        /// <summary>
        /// Description is text, so no index has a numeric view: GetNumber always returns the
        /// default Number, and SetNumber below changes nothing.
        /// </summary>
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(Int32 index) => index switch
        {
            _ => default(Number)
        }
        ;
        
        /// <summary>
        /// A null value is stored as is; a value of any type other than string fails the cast.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(Int32 index, Object value)
        {
            switch(index)
            {
                case 0:
                    Description = (String)value;
                    break;
                default: break;
            };
        }
        
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch(index)
            {
                default: break;
            };
        }

        /// <summary>
        /// What the condition dialog tells of the reward plan; the records carry only Description, so these stay at
        /// their defaults (not received, nothing further required) unless set.
        /// </summary>
        public bool IsReceived { get; set; }

        public bool RequireReadRewardPlanName { get; set; }

        public string RewardPlanName { get; set; }

        public bool HasRarityRequire { get; set; }

        public int RequiredRarity { get; set; }

        public string ExceedRarity { get; set; }

        public bool HasLevelRequire { get; set; }

        public int RequiredLevel { get; set; }
    }
}
