/*
 * Carries the request and response for loading universal alliance master data. Both classes
 * declare one positional field in a static registration with TypeRepository and read or write it
 * by index through IRecordAccessor. A parameterless New factory is registered alongside the
 * layout, which allows an empty instance to be created and then filled through Set. The response
 * forwards a MasterRepository to its UniversalAllianceMaster array, but only to an array that is
 * already present at that moment.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
    public class GetUniversalAllianceMastersRequest : IRecordAccessor
    {
        public GetMastersOption Option { get; set; }

        public GetUniversalAllianceMastersRequest() { }

        public GetUniversalAllianceMastersRequest(GetMastersOption option)
        {
            // The request keeps a DeepClone of the option instead of the passed reference. Passing
            // null leaves Option unset.
            if (option != null) Option = option.DeepClone();
        }

        /// <summary>
        /// This copies through the option constructor, so x.Option is cloned again. A null x throws
        /// on access.
        /// </summary>
        public GetUniversalAllianceMastersRequest(GetUniversalAllianceMastersRequest x) : this(x.Option)
        { }

        static GetUniversalAllianceMastersRequest()
        {
            // Index 0 and the name "option" here are the contract that Get and Set follow. Adding
            // a field means extending this array and both switches together.
            TypeRepository.Register(typeof(GetUniversalAllianceMastersRequest), new ComplexTypeInfo(typeof(GetUniversalAllianceMastersRequest), new[]
            {
                new RecordFieldInfo(typeof(GetMastersOption), "option", 0),
            }, 724128523, New, null));
        }

        static GetUniversalAllianceMastersRequest New()
        {
            return new GetUniversalAllianceMastersRequest();
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Option;
            }
            // Any index other than 0 falls through to null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Unknown indexes change nothing. A wrongly typed value throws
                // InvalidCastException.
                case 0: Option = (GetMastersOption) value; break;
            }
        }

    }
    public class GetUniversalAllianceMastersResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        public UniversalAllianceMaster[] Masters { get; set; }

        public GetUniversalAllianceMastersResponse() { }

        public GetUniversalAllianceMastersResponse(IEnumerable<UniversalAllianceMaster> masters)
        {
            // LINQ builds a fresh array of DeepClone results. For example, passing a list of two
            // masters yields a two-element array whose items come from DeepClone, not from the
            // list.
            if (masters != null) Masters = masters.Select(a => a.DeepClone()).ToArray();
        }

        public GetUniversalAllianceMastersResponse(GetUniversalAllianceMastersResponse x) : this(x.Masters)
        { }

        static GetUniversalAllianceMastersResponse()
        {
            TypeRepository.Register(typeof(GetUniversalAllianceMastersResponse), new ComplexTypeInfo(typeof(GetUniversalAllianceMastersResponse), new[]
            {
                new RecordFieldInfo(typeof(UniversalAllianceMaster[]), "masters", 0),
            }, 1836596036, New, null));
        }

        static GetUniversalAllianceMastersResponse New()
        {
            return new GetUniversalAllianceMastersResponse();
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
                // A null value clears Masters. A non-array value throws InvalidCastException.
                case 0: Masters = (UniversalAllianceMaster[]) value; break;
            }
        }

        protected MasterRepository _masters;

        /// <summary>
        /// The repository is kept in _masters first. When Masters is null nothing is forwarded, so
        /// calling this before the array is filled leaves later elements without the repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Masters != null) Masters.SetRepository(repository);
        }
    }
}
