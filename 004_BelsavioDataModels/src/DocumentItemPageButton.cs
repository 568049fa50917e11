/*
 * Defines a button item that names a page group and carries a label, read and written by position
 * through IRecordAccessor. Its static constructor runs before the first instance is made or a
 * static member is used, and registers the field layout and the New factory with TypeRepository.
 * The layout indexes 0 and 1 must stay in step with the Get and Set cases.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class DocumentItemPageButton : DocumentItem, IRecordAccessor
    {
        public override DocumentItemType Discriminator => DocumentItemType.PageButton;

        public string PageGroupName { get; set; }

        public string Label { get; set; }

        public DocumentItemPageButton()
        {
        }

        public DocumentItemPageButton(string pageGroupName, string label)
        {
            PageGroupName = pageGroupName;
            Label = label;
        }

        public DocumentItemPageButton(DocumentItemPageButton x) : this(x.PageGroupName, x.Label) { }

        static DocumentItemPageButton()
        {
            TypeRepository.Register(typeof(DocumentItemPageButton),
                new MergedChildTypeInfo(typeof(DocumentItemPageButton),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(string), "page_group_name", 0),
                        new RecordFieldInfo(typeof(string), "label", 1)
                    }, -56191677, New, 3, null));
        }

        static DocumentItemPageButton New() => new DocumentItemPageButton();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return PageGroupName;
                case 1: return Label;
            }
            return null;
        }

        /// <summary>
        /// Out-of-range indexes are ignored without error, and a value of any type other than
        /// string makes the cast throw.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: PageGroupName = (string)value; break;
                case 1: Label = (string)value; break;
            }
        }
    }
}
