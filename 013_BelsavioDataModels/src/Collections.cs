/*
 * Defines the request and response records used to fetch collections for a destination. Each
 * struct registers its own field layout with TypeRepository from a static constructor: each
 * field's type, wire name, index and a flag. Its accessors then read and write those fields by
 * switching on the same index. The response also hands a MasterRepository down to its Rewards
 * array through IDependent. Field indices in the registration and the case labels in every
 * accessor must stay equal, or indexed reads and writes reach the wrong field.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Runtime.CompilerServices;

namespace Belsavio.DataModels
{
    public struct GetCollectionsRequest : IRecordAccessor, IRecordNumberAccessor
    {
        [FieldOption]
        [global::GeneratedCommon.Serialization.MessagePackRequired]
        public int DestinationId { get; set; }


        public GetCollectionsRequest(int destinationId)
        {
            this.DestinationId = destinationId;
        }


        /// <summary>
        /// Runs at most once, on the first call to the constructor above or the first access to a
        /// static member. Producing the struct with default(GetCollectionsRequest) alone does not
        /// run it, so the registration below happens only after one of those triggers.
        /// </summary>
        static GetCollectionsRequest()
        {
            // DestinationId is field 0, the same number used as the case label in all four
            // accessors. Its flag is true, matching the MessagePackRequired attribute on the
            // property. The factory returns a zeroed struct, so DestinationId starts at 0.
            TypeRepository.Register(
                typeof(GetCollectionsRequest),
                new ComplexTypeInfo(
                    typeof(GetCollectionsRequest),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(int),
                                "destination_id",
                                0,
                                true)
                        },
                    1408923729,
                    () => default(GetCollectionsRequest),
                    null)
                {
                });
        }


        /// <summary>
        /// Boxes DestinationId for index 0. Any other index returns null instead of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.DestinationId;
            default:
                return null;
            }
        }

        /// <summary>
        /// The int converts implicitly to Number, so GetNumber(0) with DestinationId 42 yields a
        /// Number holding 42. Unknown indices yield default(Number).
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            case 0:
                return this.DestinationId;
            default:
                return default;
            }
        }

        /// <summary>
        /// Unboxing needs a boxed int exactly: a boxed long throws InvalidCastException, and null
        /// throws NullReferenceException. Unknown indices are ignored. Called through the
        /// interface, the struct is boxed, so the change lands in the box and not in the caller's
        /// original variable.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.DestinationId = (int)value;
                return;
            }
        }

        /// <summary>
        /// Uses Number's explicit conversion to int. Any index other than 0 is silently ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            case 0:
                this.DestinationId = (int)value;
                return;
            }
        }
    }

    public struct GetCollectionsResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        [FieldOption]
        public global::Belsavio.DataModels.ExpeditionRewardInfo[] Rewards { get; set; }


        public GetCollectionsResponse(global::Belsavio.DataModels.ExpeditionRewardInfo[] rewards)
        {
            this.Rewards = rewards;
        }


        /// <summary>
        /// Rewards is registered with flag false, and it carries no MessagePackRequired attribute.
        /// </summary>
        static GetCollectionsResponse()
        {
            TypeRepository.Register(
                typeof(GetCollectionsResponse),
                new ComplexTypeInfo(
                    typeof(GetCollectionsResponse),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(global::Belsavio.DataModels.ExpeditionRewardInfo[]),
                                "rewards",
                                0,
                                false)
                        },
                    -174500960,
                    () => default(GetCollectionsResponse),
                    null)
                {
                });
        }


        /// <summary>
        /// Because Rewards can itself be null, a null result does not tell an unset array apart
        /// from an out-of-range index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.Rewards;
            default:
                return null;
            }
        }

        /// <summary>
        /// The only field is an array, which has no numeric form, so every index returns
        /// default(Number).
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
        /// The cast accepts null and stores the array reference as given, so later changes to that
        /// array are visible through Rewards.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.Rewards = (global::Belsavio.DataModels.ExpeditionRewardInfo[])value;
                return;
            }
        }

        /// <summary>
        /// The switch has no cases, so every call does nothing.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        /// <summary>
        /// Passes the whole Rewards array and the repository to the element-wise
        /// DependentExtensions overload. A null array skips the call, while an empty array is still
        /// passed.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.Rewards != null)
            {
                global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.ExpeditionRewardInfo, MasterRepository>(
                    this.Rewards,
                    repository);
            }
        }
    }
}
