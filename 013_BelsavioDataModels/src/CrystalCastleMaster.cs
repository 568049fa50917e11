/*
 * Defines the request and response records for fetching crystal castle masters. The request holds
 * one GetMastersOption and the response an array of CrystalCastleMaster, each as field 0. Each
 * struct registers that single field with TypeRepository from its static constructor and reads or
 * writes it through index switches. Neither field is numeric, so GetNumber returns default(Number)
 * for every index and SetNumber changes nothing. The response passes a SyncRepository or a
 * MasterRepository on to its masters array, each through its own explicit IDependent
 * implementation.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Runtime.CompilerServices;

namespace Belsavio.DataModels
{
    public struct GetCrystalCastleMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        [FieldOption]
        public global::Belsavio.DataModels.GetMastersOption Option { get; set; }


        public GetCrystalCastleMastersRequest(global::Belsavio.DataModels.GetMastersOption option)
        {
            this.Option = option;
        }


        /// <summary>
        /// Runs at most once, on the first constructor call or static member access, and not for
        /// default(GetCrystalCastleMastersRequest). Option is field 0 with flag false, and the
        /// property has no MessagePackRequired attribute.
        /// </summary>
        static GetCrystalCastleMastersRequest()
        {
            TypeRepository.Register(
                typeof(GetCrystalCastleMastersRequest),
                new ComplexTypeInfo(
                    typeof(GetCrystalCastleMastersRequest),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(global::Belsavio.DataModels.GetMastersOption),
                                "option",
                                0,
                                false)
                        },
                    1063716487,
                    () => default(GetCrystalCastleMastersRequest),
                    null)
                {
                });
        }


        /// <summary>
        /// Boxes Option for index 0. Every other index returns null.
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

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
            default:
                return default;
            }
        }

        /// <summary>
        /// The value must be a GetMastersOption, or the cast throws. Through the interface, only a
        /// boxed copy of this struct is changed.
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
        /// The empty switch ignores every index, because Option has no numeric form.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }

    public struct GetCrystalCastleMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>, IDependent<MasterRepository>
    {
        [FieldOption]
        public global::Belsavio.DataModels.CrystalCastleMaster[] Masters { get; set; }


        public GetCrystalCastleMastersResponse(global::Belsavio.DataModels.CrystalCastleMaster[] masters)
        {
            this.Masters = masters;
        }


        /// <summary>
        /// Masters is field 0, not required. The factory's default struct leaves Masters null until
        /// Set or the constructor assigns it.
        /// </summary>
        static GetCrystalCastleMastersResponse()
        {
            TypeRepository.Register(
                typeof(GetCrystalCastleMastersResponse),
                new ComplexTypeInfo(
                    typeof(GetCrystalCastleMastersResponse),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(global::Belsavio.DataModels.CrystalCastleMaster[]),
                                "masters",
                                0,
                                false)
                        },
                    -2099719477,
                    () => default(GetCrystalCastleMastersResponse),
                    null)
                {
                });
        }


        /// <summary>
        /// Returns the array reference itself, not a copy, so changes made to it by the caller show
        /// up in Masters.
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
        /// Stores whatever array reference is passed, including null. A value of another type
        /// throws on the cast.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.Masters = (global::Belsavio.DataModels.CrystalCastleMaster[])value;
                return;
            }
        }

        /// <summary>
        /// No numeric fields, so every call does nothing.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        /// <summary>
        /// Passes the Masters array and the sync repository to the element-wise SetRepository
        /// overload. A null array skips the call.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            if (this.Masters != null)
            {
                global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.CrystalCastleMaster, SyncRepository>(
                    this.Masters,
                    repository);
            }
        }

        /// <summary>
        /// The same forwarding for MasterRepository. It is reachable only by casting the struct to
        /// IDependent&lt;MasterRepository&gt;, because both implementations are explicit.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.Masters != null)
            {
                global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.CrystalCastleMaster, MasterRepository>(
                    this.Masters,
                    repository);
            }
        }
    }
}
