/*
 * Defines the request and response records for fetching city walker masters. The request carries a
 * GetMastersOption and the response an array of CityWalkerMaster, each as field 0. Each struct
 * registers that layout with TypeRepository from its static constructor, then reads and writes the
 * field through index switches. The numeric accessors have no cases beyond the default. The
 * response implements IDependent<MasterRepository> and forwards a given MasterRepository to its
 * masters array when the array is not null.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Runtime.CompilerServices;

namespace Belsavio.DataModels
{
    public struct GetCityWalkerMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        [FieldOption]
        public global::Belsavio.DataModels.GetMastersOption Option { get; set; }


        public GetCityWalkerMastersRequest(global::Belsavio.DataModels.GetMastersOption option)
        {
            this.Option = option;
        }


        /// <summary>
        /// Runs at most once, triggered by the constructor or a static member access, but not by
        /// default(GetCityWalkerMastersRequest). Option is field 0 with flag false, and the
        /// property has no MessagePackRequired attribute.
        /// </summary>
        static GetCityWalkerMastersRequest()
        {
            TypeRepository.Register(
                typeof(GetCityWalkerMastersRequest),
                new ComplexTypeInfo(
                    typeof(GetCityWalkerMastersRequest),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(global::Belsavio.DataModels.GetMastersOption),
                                "option",
                                0,
                                false)
                        },
                    -1860667852,
                    () => default(GetCityWalkerMastersRequest),
                    null)
                {
                });
        }


        /// <summary>
        /// Boxes Option for index 0. Any other index yields null.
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
        /// No numeric field exists, so every index returns default(Number).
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
        /// The value must be a GetMastersOption, or the cast throws. Out-of-range indices are
        /// ignored. Through the interface, the write reaches only the boxed copy.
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
        /// The switch is empty, so this never changes the struct.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }

    public struct GetCityWalkerMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        [FieldOption]
        public global::Belsavio.DataModels.CityWalkerMaster[] Masters { get; set; }


        public GetCityWalkerMastersResponse(global::Belsavio.DataModels.CityWalkerMaster[] masters)
        {
            this.Masters = masters;
        }


        /// <summary>
        /// Masters is field 0 with flag false. The factory's default struct starts with a null
        /// array.
        /// </summary>
        static GetCityWalkerMastersResponse()
        {
            TypeRepository.Register(
                typeof(GetCityWalkerMastersResponse),
                new ComplexTypeInfo(
                    typeof(GetCityWalkerMastersResponse),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(global::Belsavio.DataModels.CityWalkerMaster[]),
                                "masters",
                                0,
                                false)
                        },
                    -1273437129,
                    () => default(GetCityWalkerMastersResponse),
                    null)
                {
                });
        }


        /// <summary>
        /// Returns the array reference, so callers share the same array instance, not a copy.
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
        /// The array has no numeric form, so every index returns default(Number).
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
        /// Stores any CityWalkerMaster array, including null. Other types throw on the cast.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.Masters = (global::Belsavio.DataModels.CityWalkerMaster[])value;
                return;
            }
        }

        /// <summary>
        /// With no numeric fields, every call does nothing.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }

        /// <summary>
        /// Hands the whole array and the repository to the element-wise DependentExtensions
        /// overload. A null array skips the call, and an empty array is still passed along.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (this.Masters != null)
            {
                global::GeneratedCommon.Dependency.DependentExtensions.SetRepository<global::Belsavio.DataModels.CityWalkerMaster, MasterRepository>(
                    this.Masters,
                    repository);
            }
        }
    }
}
