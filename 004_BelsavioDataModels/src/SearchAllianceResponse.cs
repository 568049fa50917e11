/*
 * Holds the alliance outlines returned by a search as one array field, registered at index 0 for
 * IRecordAccessor. Construction deep-clones the outlines, and SetRepository later stores the
 * MasterRepository and passes it to the array when one is present.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public partial class SearchAllianceResponse
    {
        public AllianceOutline[] Outlines { get; set; }
    }
    public partial class SearchAllianceResponse : IRecordAccessor, IDependent<MasterRepository>
    {
        protected MasterRepository _masters;

        public SearchAllianceResponse()
        {
        }

        /// <summary>
        /// A null sequence leaves Outlines null, and an empty one gives an empty array. Each
        /// element is copied with DeepClone.
        /// </summary>
        public SearchAllianceResponse(IEnumerable<AllianceOutline> outlines)
        {
            if (outlines != null) Outlines = outlines.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Reuses the constructor above, so the copy owns clones of each outline.
        /// </summary>
        public SearchAllianceResponse(SearchAllianceResponse x) : this(x.Outlines)
        {
        }

        static SearchAllianceResponse()
        {
            TypeRepository.Register(typeof(SearchAllianceResponse), new ComplexTypeInfo(
                typeof(SearchAllianceResponse), new[] {
                new RecordFieldInfo(typeof(AllianceOutline[]), "outlines", 0)
                }, -493351255, New, null));
        }

        private static SearchAllianceResponse New() => new SearchAllianceResponse();

        /// <summary>
        /// Any index other than 0 returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Outlines;
                default:
                    return default;
            }
        }

        /// <summary>
        /// The assigned array is kept as given, not cloned as on the constructor path.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Outlines = (AllianceOutline[])value;
                    break;
            }
        }
        /// <summary>
        /// Outlines set after this call do not receive the repository unless it is called again.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Outlines != null) Outlines.SetRepository(repository);
        }
    }
}
