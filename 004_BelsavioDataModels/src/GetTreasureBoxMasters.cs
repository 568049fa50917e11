/*
 * Defines the request and response records used to fetch treasure box master data. Each class
 * registers its field layout with TypeRepository in its static constructor and exposes the same
 * fields by position through IRecordAccessor Get and Set. The response also accepts a
 * MasterRepository and passes it on to its Masters array, so that repository should be supplied
 * after the array has been filled.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
    public class GetTreasureBoxMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option { get; set; }

        public GetTreasureBoxMastersRequest() { }

        public GetTreasureBoxMastersRequest(GetMastersOption option)
        {
            // A null option leaves Option null. Otherwise the request keeps whatever DeepClone
            // returns rather than the caller's reference.
            if (option != null) Option = option.DeepClone();
        }

        /// <summary>
        /// This copy constructor reuses the option constructor, so the copy also goes through
        /// DeepClone. Passing a null x throws when x.Option is read.
        /// </summary>
        public GetTreasureBoxMastersRequest(GetTreasureBoxMastersRequest x) : this(x.Option)
        { }

        static GetTreasureBoxMastersRequest()
        {
            // This runs once, before the type is first used. The field name and position
            // registered here must match case 0 in Get and Set.
            TypeRepository.Register(typeof(GetTreasureBoxMastersRequest), new ComplexTypeInfo(typeof(GetTreasureBoxMastersRequest), new[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0),
            }, 1202736119, New, null));
        }

        static GetTreasureBoxMastersRequest New()
        {
            return new GetTreasureBoxMastersRequest();
        }

        /// <summary>
        /// An index other than 0 returns null rather than throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Other indexes are ignored. A value that is not a GetMastersOption throws
                // InvalidCastException, while null simply clears Option.
                case 0: Option = (GetMastersOption) value; break;
            }
        }

    }
    public class GetTreasureBoxMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        public TreasureBoxMaster[] Masters { get; set; }

        public GetTreasureBoxMastersResponse() { }

        public GetTreasureBoxMastersResponse(IEnumerable<TreasureBoxMaster> masters)
        {
            // Each element passes through DeepClone into a new array, so the response does not
            // hold the caller's sequence. A null sequence leaves Masters null.
            if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
        }

        public GetTreasureBoxMastersResponse(GetTreasureBoxMastersResponse x) : this(x.Masters)
        { }

        static GetTreasureBoxMastersResponse()
        {
            TypeRepository.Register(typeof(GetTreasureBoxMastersResponse), new ComplexTypeInfo(typeof(GetTreasureBoxMastersResponse), new[]
            {
                new RecordFieldInfo(typeof(TreasureBoxMaster[]), "masters", 0),
            }, -233626850, New, null));
        }

        static GetTreasureBoxMastersResponse New()
        {
            return new GetTreasureBoxMastersResponse();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Masters;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Masters = (TreasureBoxMaster[]) value; break;
            }
        }

        protected MasterRepository _masters;

        /// <summary>
        /// The field is set even when Masters is null. An array assigned later through the property
        /// or Set is not handed the repository by this method.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Masters != null) Masters.SetRepository(repository);
        }
    }
}
