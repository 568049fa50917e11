/*
 * Defines a document item with a single text string, registered with TypeRepository as one field
 * at index 0 and read or written through IRecordAccessor by that index; any other index reads as
 * null and writes nothing.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class DocumentItemText : DocumentItem, IRecordAccessor
    {
        public override DocumentItemType Discriminator => DocumentItemType.Text;

        public string Text { get; set; }

        public DocumentItemText()
        {
        }

        public DocumentItemText(string text)
        {
            Text = text;
        }

        /// <summary>
        /// The copy refers to the same string as the source; because strings are immutable,
        /// assigning Text on either object later only rebinds that object's property.
        /// </summary>
        public DocumentItemText(DocumentItemText x) : this(x.Text) { }

        static DocumentItemText()
        {
            TypeRepository.Register(typeof(DocumentItemText),
                new MergedChildTypeInfo(typeof(DocumentItemText),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(string), "text", 0)
                    }, 199125418, New, 1, null));
        }

        static DocumentItemText New() => new DocumentItemText();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Text;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Text = (string)value; break;
            }
        }
    }
}
