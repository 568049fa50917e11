/*
 * Carries the search word for an alliance search as one string field, registered with
 * TypeRepository as "word" at index 0 and read or written by that index through IRecordAccessor.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
namespace Belsavio.DataModels
{
    public partial class SearchAllianceRequest
    {
        public string Word { get; set; }
    }
    public partial class SearchAllianceRequest : IRecordAccessor
    {
        public SearchAllianceRequest()
        {
        }

        /// <summary>
        /// No check is made, so null or empty words are stored as given.
        /// </summary>
        public SearchAllianceRequest(string word)
        {
            Word = word;
        }

        /// <summary>
        /// Strings are immutable, so sharing the source's Word is equivalent to copying it.
        /// </summary>
        public SearchAllianceRequest(SearchAllianceRequest x) : this(x.Word)
        {
        }

        static SearchAllianceRequest()
        {
            TypeRepository.Register(typeof(SearchAllianceRequest), new ComplexTypeInfo(
                typeof(SearchAllianceRequest), new[] {
                new RecordFieldInfo(typeof(string), "word", 0)
                }, -1782450440, New, null));
        }

        private static SearchAllianceRequest New() => new SearchAllianceRequest();

        /// <summary>
        /// Returns null for any index other than 0, which looks the same as an unset Word.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Word;
                default:
                    return default;
            }
        }

        /// <summary>
        /// Any index other than 0 is ignored. A non-string value throws InvalidCastException, while
        /// null is accepted.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Word = (string)value;
                    break;
            }
        }
    }
}
