/*
 * Defines the request and response records for fetching consumable masters. The request holds one
 * GetMastersOption and the response an array of ConsumableMaster, each at field index 0. Each
 * struct registers its layout with TypeRepository in a static constructor and exposes its field
 * through Get and Set switches keyed by that index. The numeric accessors have no field to serve,
 * so they fall through to their defaults. The response implements IDependent<MasterRepository> so
 * that a MasterRepository given to it is passed on to its masters array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Runtime.CompilerServices;

namespace Belsavio.DataModels
{
    public struct GetConsumableMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        [FieldOption]
        public global::Belsavio.DataModels.GetMastersOption Option { get; set; }


        public GetConsumableMastersRequest(global::Belsavio.DataModels.GetMastersOption option)
        {
            this.Option = option;
        }


        /// <summary>
        /// Executes at most once, on the first constructor call or static member access, and not
        /// for default(GetConsumableMastersRequest). Option is field 0, not required.
        /// </summary>
        static GetConsumableMastersRequest()
        {
            TypeRepository.Register(
                typeof(GetConsumableMastersRequest),
                new ComplexTypeInfo(
                    typeof(GetConsumableMastersRequest),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(global::Belsavio.DataModels.GetMastersOption),
                                "option",
                                0,
                                false)
                        },
                    736325162,
                    () => default(GetConsumableMastersRequest),
                    null)
                {
                });
        }


        /// <summary>
        /// Boxes Option at index 0. Every other index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.Option;
            default:
                return null;
            }
        }

        /// <summary>
        /// Nothing numeric to read, so every index returns default(Number).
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
        /// The cast requires a GetMastersOption. Unknown indices are dropped silently. Called
        /// through the interface, it changes a boxed copy only.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.Option = (global::Belsavio.DataModels.GetMastersOption)value;
                return;
            }
        }

        /// <summary>
        /// The empty switch makes every call a no-op.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }

    public struct GetConsumableMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        [FieldOption]
        public global::Belsavio.DataModels.ConsumableMaster[] Masters { get; set; }


        public GetConsumableMastersResponse(global::Belsavio.DataModels.ConsumableMaster[] masters)
        {
            this.Masters = masters;
        }


        /// <summary>
        /// Masters is field 0 with flag false, matching the absence of MessagePackRequired. A
        /// default response holds a null array.
        /// </summary>
        static GetConsumableMastersResponse()
        {
            TypeRepository.Register(
                typeof(GetConsumableMastersResponse),
                new ComplexTypeInfo(
                    typeof(GetConsumableMastersResponse),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(global::Belsavio.DataModels.ConsumableMaster[]),
                                "masters",
                                0,
                                false)
                        },
                    853971247,
                    () => default(GetConsumableMastersResponse),
                    null)
                {
                });
        }


        /// <summary>
        /// Returns the array reference as stored, so a null result means either an unset array or
        /// an unknown index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
            case 0:
                return this.Masters;
            default:
                return null;
            }
        }

        /// <summary>
        /// The array field has no numeric form, so every index returns default(Number).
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
        /// Accepts a ConsumableMaster array or null and keeps the reference. Any other type throws
        /// on the cast.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.Masters = (global::Belsavio.DataModels.ConsumableMaster[])value;
                return;
            }
        }

        /// <summary>
        /// No numeric field exists, so every index is ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        /// <summary>
        /// Skips the call when Masters is null. Otherwise it passes the array and repository to the
        /// element-wise SetRepository overload.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.Masters != null)
            {
                global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.ConsumableMaster, MasterRepository>(
                    this.Masters,
                    repository);
            }
        }
    }
}
