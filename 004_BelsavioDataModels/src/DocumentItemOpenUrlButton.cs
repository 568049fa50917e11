/*
 * Defines a button item holding a URL and a label, with a copy constructor and positional access
 * through IRecordAccessor. The static constructor registers the two fields with TypeRepository
 * under indexes 0 and 1, the same indexes that Get and Set switch on. It also hands over New so
 * the repository can create instances through the default constructor.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class DocumentItemOpenUrlButton : DocumentItem, IRecordAccessor
    {
        public override DocumentItemType Discriminator => DocumentItemType.OpenUrlButton;

        public string Url { get; set; }

        public string Label { get; set; }

        public DocumentItemOpenUrlButton()
        {
        }

        public DocumentItemOpenUrlButton(string url, string label)
        {
            Url = url;
            Label = label;
        }

        public DocumentItemOpenUrlButton(DocumentItemOpenUrlButton x) : this(x.Url, x.Label) { }

        static DocumentItemOpenUrlButton()
        {
            TypeRepository.Register(typeof(DocumentItemOpenUrlButton),
                new MergedChildTypeInfo(typeof(DocumentItemOpenUrlButton),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(string), "url", 0),
                        new RecordFieldInfo(typeof(string), "label", 1)
                    }, -598377122, New, 6, null));
        }

        static DocumentItemOpenUrlButton New() => new DocumentItemOpenUrlButton();

        /// <summary>
        /// Index 0 yields Url and index 1 yields Label; any other index, such as 2, returns null
        /// instead of throwing.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Url;
                case 1: return Label;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Url = (string)value; break;
                case 1: Label = (string)value; break;
            }
        }
    }
}
