/*
 * Defines the request and response records for a colosseum ranking event's outline and its
 * progress. Both requests carry a single required world id. Each struct registers a
 * ComplexTypeInfo for itself from its static constructor, listing each field's type, wire name,
 * index and flag, and implements Get, Set, GetNumber and SetNumber as switches on that index. Only
 * int and bool fields have numeric cases, so the outline and the progress array are reachable only
 * through Get and Set. The outline response also implements IDependent for both SyncRepository and
 * MasterRepository, and forwards either one to its Outline when that is not null.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Runtime.CompilerServices;

namespace Belsavio.DataModels
{
    public struct GetColosseumRankingEventOutlineRequest : IRecordAccessor, IRecordNumberAccessor
    {
        [FieldOption]
        [global::GeneratedCommon.Serialization.MessagePackRequired]
        public int WorldId { get; set; }


        public GetColosseumRankingEventOutlineRequest(int worldId)
        {
            this.WorldId = worldId;
        }


        /// <summary>
        /// Registration runs at most once, triggered by the constructor above or a static member
        /// access, but not by default(GetColosseumRankingEventOutlineRequest). WorldId is field 0
        /// with flag true, matching its MessagePackRequired attribute.
        /// </summary>
        static GetColosseumRankingEventOutlineRequest()
        {
            TypeRepository.Register(
                typeof(GetColosseumRankingEventOutlineRequest),
                new ComplexTypeInfo(
                    typeof(GetColosseumRankingEventOutlineRequest),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(int),
                                "world_id",
                                0,
                                true)
                        },
                    954297416,
                    () => default(GetColosseumRankingEventOutlineRequest),
                    null)
                {
                });
        }


        /// <summary>
        /// Returns the boxed WorldId for index 0 and null for anything else.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.WorldId;
            default:
                return null;
            }
        }

        /// <summary>
        /// The int converts implicitly to Number, so WorldId 3 comes back as a Number holding 3.
        /// Other indices give default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0:
                return this.WorldId;
            default:
                return default;
            }
        }

        /// <summary>
        /// Needs a boxed int: any other boxed type throws InvalidCastException, and null throws
        /// NullReferenceException. When called through the interface on a boxed copy, only that box
        /// changes.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.WorldId = (int)value;
                return;
            }
        }

        /// <summary>
        /// Converts the Number back with its explicit int conversion. Other indices are ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 0:
                this.WorldId = (int)value;
                return;
            }
        }
    }

    public struct GetColosseumRankingEventOutlineResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        [FieldOption]
        public global::Belsavio.DataModels.ColosseumRankingEventOutline Outline { get; set; }


        public GetColosseumRankingEventOutlineResponse(global::Belsavio.DataModels.ColosseumRankingEventOutline outline)
        {
            this.Outline = outline;
        }


        /// <summary>
        /// Outline is field 0 with flag false, and the property has no MessagePackRequired
        /// attribute. The factory yields a struct whose Outline is its default value.
        /// </summary>
        static GetColosseumRankingEventOutlineResponse()
        {
            TypeRepository.Register(
                typeof(GetColosseumRankingEventOutlineResponse),
                new ComplexTypeInfo(
                    typeof(GetColosseumRankingEventOutlineResponse),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(global::Belsavio.DataModels.ColosseumRankingEventOutline),
                                "outline",
                                0,
                                false)
                        },
                    286399889,
                    () => default(GetColosseumRankingEventOutlineResponse),
                    null)
                {
                });
        }


        /// <summary>
        /// Returns Outline for index 0. A null result can come either from an unset Outline or from
        /// an unknown index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.Outline;
            default:
                return null;
            }
        }

        /// <summary>
        /// The outline is not numeric, so the switch has only a default case and every index
        /// returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            default:
                return default;
            }
        }

        /// <summary>
        /// The value must be a ColosseumRankingEventOutline, or the cast throws. Unknown indices
        /// are ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.Outline = (global::Belsavio.DataModels.ColosseumRankingEventOutline)value;
                return;
            }
        }

        /// <summary>
        /// An empty switch, so no index is written.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        /// <summary>
        /// Casts Outline to object and calls the single-type-argument SetRepository overload, not
        /// the element-wise one used for arrays. The call is skipped when Outline is null.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (this.Outline != null)
            {
                global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<SyncRepository>(
                    (object)this.Outline,
                    repository);
            }
        }

        /// <summary>
        /// Independent of the SyncRepository implementation above. A caller that wants both
        /// repositories on Outline must cast to each IDependent interface and call each one.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.Outline != null)
            {
                global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<MasterRepository>(
                    (object)this.Outline,
                    repository);
            }
        }
    }

    public struct GetColosseumRankingEventProgressRequest : IRecordAccessor, IRecordNumberAccessor
    {
        [FieldOption]
        [global::GeneratedCommon.Serialization.MessagePackRequired]
        public int WorldId { get; set; }


        public GetColosseumRankingEventProgressRequest(int worldId)
        {
            this.WorldId = worldId;
        }


        /// <summary>
        /// Registered the same way as the outline request: WorldId is field 0 and required. The
        /// struct has its own distinct type integer.
        /// </summary>
        static GetColosseumRankingEventProgressRequest()
        {
            TypeRepository.Register(
                typeof(GetColosseumRankingEventProgressRequest),
                new ComplexTypeInfo(
                    typeof(GetColosseumRankingEventProgressRequest),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(int),
                                "world_id",
                                0,
                                true)
                        },
                    -2134114221,
                    () => default(GetColosseumRankingEventProgressRequest),
                    null)
                {
                });
        }


        /// <summary>
        /// Index 0 boxes WorldId, and every other index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.WorldId;
            default:
                return null;
            }
        }

        /// <summary>
        /// Index 0 converts WorldId to Number, and every other index returns default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0:
                return this.WorldId;
            default:
                return default;
            }
        }

        /// <summary>
        /// A boxed int is required at index 0. Mutating through the interface affects only the
        /// boxed copy.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.WorldId = (int)value;
                return;
            }
        }

        /// <summary>
        /// Index 0 narrows the Number to int, and any other index is a no-op.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 0:
                this.WorldId = (int)value;
                return;
            }
        }
    }

    /// <summary>
    /// The only two-field record in this file. Progresses is index 0 and IsCompleted is index 1,
    /// and every accessor below must keep those numbers.
    /// </summary>
    public struct GetColosseumRankingEventProgressResponse : IRecordAccessor, IRecordNumberAccessor
    {
        [FieldOption]
        public global::Belsavio.DataModels.ColosseumRankingEventProgress[] Progresses { get; set; }


        [FieldOption]
        [global::GeneratedCommon.Serialization.MessagePackRequired]
        public bool IsCompleted { get; set; }


        public GetColosseumRankingEventProgressResponse(
            global::Belsavio.DataModels.ColosseumRankingEventProgress[] progresses,
            bool isCompleted)
        {
            this.Progresses = progresses;
            this.IsCompleted = isCompleted;
        }


        /// <summary>
        /// Progresses gets flag false and IsCompleted flag true, matching which of the two
        /// properties carries MessagePackRequired.
        /// </summary>
        static GetColosseumRankingEventProgressResponse()
        {
            TypeRepository.Register(
                typeof(GetColosseumRankingEventProgressResponse),
                new ComplexTypeInfo(
                    typeof(GetColosseumRankingEventProgressResponse),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(global::Belsavio.DataModels.ColosseumRankingEventProgress[]),
                                "progresses",
                                0,
                                false),
                            new RecordFieldInfo(
                                typeof(bool),
                                "is_completed",
                                1,
                                true)
                        },
                    -938539313,
                    () => default(GetColosseumRankingEventProgressResponse),
                    null)
                {
                });
        }


        /// <summary>
        /// Index 0 returns the array, which may be null, and index 1 returns a boxed bool. Index 2
        /// or above returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.Progresses;
            case 1:
                return this.IsCompleted;
            default:
                return null;
            }
        }

        /// <summary>
        /// Only index 1 is numeric. GetNumber(0) returns default(Number) even when Progresses has
        /// elements, and GetNumber(1) converts IsCompleted to Number.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 1:
                return this.IsCompleted;
            default:
                return default;
            }
        }

        /// <summary>
        /// Index 0 accepts any ColosseumRankingEventProgress array or null. Index 1 needs a boxed
        /// bool, so passing a boxed int such as 1 throws InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.Progresses = (global::Belsavio.DataModels.ColosseumRankingEventProgress[])value;
                return;
            case 1:
                this.IsCompleted = (bool)value;
                return;
            }
        }

        /// <summary>
        /// Converts the Number to bool for index 1. Index 0 has no numeric form and is ignored,
        /// like any unknown index.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 1:
                this.IsCompleted = (bool)value;
                return;
            }
        }
    }
}
