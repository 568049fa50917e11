/*
 * Represents the open-URL action kind, holding one string at index 0 registered with
 * TypeRepository as a child type. It re-lists only the two record interfaces, so the dependency
 * interface is still served by the base's SetRepository. With no numeric field, GetNumber yields
 * the default Number for every index and SetNumber changes nothing.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    using Disc = TransitionActionType;
    public class TransitionActionOpenUrl : TransitionAction, IRecordAccessor, IRecordNumberAccessor
    {
        public override TransitionActionType Discriminator => Disc.OpenUrl;

        public string Url { get; set; }

        public TransitionActionOpenUrl()
        {
        }

        public TransitionActionOpenUrl(string url)
        {
            Url = url;
        }

        static TransitionActionOpenUrl()
        {
            TypeRepository.Register(typeof(TransitionActionOpenUrl), new MergedChildTypeInfo(typeof(TransitionActionOpenUrl), new RecordFieldInfo[] { new RecordFieldInfo(typeof(string), "url", 0, false) }, -1336393690, () => new TransitionActionOpenUrl(), 3));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Url;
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
                // A string cast: null is accepted and stored, while a boxed value of another type
                // throws InvalidCastException.
                case 0: Url = (string)value; break;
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
