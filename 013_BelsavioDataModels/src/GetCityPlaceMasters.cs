/*
 * Defines the request and response records for fetching city place masters: a GetMastersOption
 * goes in, and an array of CityPlaceMaster comes back. Each struct registers its one field, at
 * index 0, with TypeRepository from its static constructor and exposes that field through Get and
 * Set. Neither record has a numeric field, so their GetNumber and SetNumber only handle the
 * default path. The response implements no IDependent interface, so no repository is forwarded to
 * the masters it carries.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Runtime.CompilerServices;

namespace Belsavio.DataModels
{
    public struct GetCityPlaceMastersRequest : IRecordAccessor, IRecordNumberAccessor
    {
        [FieldOption]
        public global::Belsavio.DataModels.GetMastersOption Option { get; set; }


        public GetCityPlaceMastersRequest(global::Belsavio.DataModels.GetMastersOption option)
        {
            this.Option = option;
        }


        /// <summary>
        /// Runs at most once, triggered by the constructor above or a static member access, but not
        /// by default(GetCityPlaceMastersRequest). Option is registered as field 0 with flag false.
        /// </summary>
        static GetCityPlaceMastersRequest()
        {
            TypeRepository.Register(
                typeof(GetCityPlaceMastersRequest),
                new ComplexTypeInfo(
                    typeof(GetCityPlaceMastersRequest),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(global::Belsavio.DataModels.GetMastersOption),
                                "option",
                                0,
                                false)
                        },
                    -1351588067,
                    () => default(GetCityPlaceMastersRequest),
                    null)
                {
                });
        }


        /// <summary>
        /// Index 0 boxes Option. Any other index returns null without throwing.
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
        /// Option is not numeric, so each index returns default(Number).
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
        /// A value that is not a GetMastersOption throws on the cast. Unknown indices are ignored.
        /// Calls through the interface change only the boxed copy.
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
        /// An empty switch: nothing is ever set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }

    public struct GetCityPlaceMastersResponse : IRecordAccessor, IRecordNumberAccessor
    {
        [FieldOption]
        public global::Belsavio.DataModels.CityPlaceMaster[] Masters { get; set; }


        public GetCityPlaceMastersResponse(global::Belsavio.DataModels.CityPlaceMaster[] masters)
        {
            this.Masters = masters;
        }


        /// <summary>
        /// The masters array is field 0 with flag false, and the property has no
        /// MessagePackRequired attribute.
        /// </summary>
        static GetCityPlaceMastersResponse()
        {
            TypeRepository.Register(
                typeof(GetCityPlaceMastersResponse),
                new ComplexTypeInfo(
                    typeof(GetCityPlaceMastersResponse),
                    new RecordFieldInfo[]
                        {
                            new RecordFieldInfo(
                                typeof(global::Belsavio.DataModels.CityPlaceMaster[]),
                                "masters",
                                0,
                                false)
                        },
                    1847665227,
                    () => default(GetCityPlaceMastersResponse),
                    null)
                {
                });
        }


        /// <summary>
        /// Returns the stored array reference, which is null for a default-constructed response.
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
        /// The array has no numeric value, so every index returns default(Number).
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
        /// Accepts any CityPlaceMaster array or null and stores the reference as given.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
            case 0:
                this.Masters = (global::Belsavio.DataModels.CityPlaceMaster[])value;
                return;
            }
        }

        /// <summary>
        /// Every index is ignored, because the record has no numeric field.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }
}
