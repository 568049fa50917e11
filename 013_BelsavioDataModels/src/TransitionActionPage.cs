/*
 * Represents the page action kind, holding one page group name string at index 0 registered with
 * TypeRepository as a child type. TransitionAction.New also returns this type for any
 * discriminator it has no case for. Only the record interfaces are re-listed, so SetRepository
 * comes from the base. With no numeric field, the numeric accessors return the default Number and
 * ignore writes.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    using Disc = TransitionActionType;
    public class TransitionActionPage : TransitionAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override TransitionActionType Discriminator => Disc.Page;

        public string PageGroupName { get; set; }

        public TransitionActionPage()
        {
        }

        public TransitionActionPage(string pageGroupName)
        {
            PageGroupName = pageGroupName;
        }

        static TransitionActionPage()
        {
            TypeRepository.Register(typeof(TransitionActionPage), new MergedChildTypeInfo(typeof(TransitionActionPage), new RecordFieldInfo[] { new RecordFieldInfo(typeof(string), "page_group_name", 0, false) }, 324602354, () => new TransitionActionPage(), 1));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return PageGroupName;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                default: return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                // Null is stored as is, and a non-string value throws InvalidCastException.
                case 0: PageGroupName = (string)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
            }
        }
    }
}
