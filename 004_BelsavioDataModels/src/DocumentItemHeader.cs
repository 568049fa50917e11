/*
 * Models a header document item with an integer size and a text string. The static constructor
 * registers both fields, the New factory and discriminator value 4 with TypeRepository the first
 * time the class is used. Instances are filled either through the two-value constructor or through
 * New followed by IRecordAccessor.Set. They are read back through Get by the same enum indices.
 */
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public partial class DocumentItemHeader : DocumentItem, IRecordAccessor
    {
        /// <summary>
        /// Always Header for this subclass.
        /// </summary>
        public override Belsavio.DataModels.DocumentItemType Discriminator { get { return Belsavio.DataModels.DocumentItemType.Header; } }

        /// <summary>
        /// Stored exactly as passed. Nothing here limits the range of the size.
        /// </summary>
        public System.Int32 Size {get;set;}

        public System.String Text {get;set;}

        public DocumentItemHeader()
        { }

        public DocumentItemHeader(
            System.Int32 size
            , System.String text
        )
        {
            Size = size;
            Text = text;
        }

        /// <summary>
        /// Copies size and text from x. The string is shared, which is harmless because strings are
        /// immutable.
        /// </summary>
        public DocumentItemHeader(DocumentItemHeader x)
            : this(
                size:x.Size
                , text:x.Text
            )
        {}

        /// <summary>
        /// Registration happens once, before the first instance or static access.
        /// </summary>
        static DocumentItemHeader()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.DocumentItemHeader),
                new MergedChildTypeInfo(
                    type: typeof(Belsavio.DataModels.DocumentItemHeader),
                    fields: new[]
                    {
                        new RecordFieldInfo(typeof(System.Int32), "size", (int)DocumentItemHeaderField.Size)
                        , new RecordFieldInfo(typeof(System.String), "text", (int)DocumentItemHeaderField.Text)
                        },
                    schemaIdSeed: -1752674196,
                    func: New,
                    discriminatorValue: 4,
                    predecessor: null
                )
            );
        }

        static Belsavio.DataModels.DocumentItemHeader New()
        {
            return new Belsavio.DataModels.DocumentItemHeader();
        }

        object IRecordAccessor.Get(int index)
        {
            var field = (DocumentItemHeaderField)index;
            switch (field)
            {
            // Size comes back boxed, Text as the stored reference, and any unknown index returns
            // null.
            case DocumentItemHeaderField.Size: return Size;
            case DocumentItemHeaderField.Text: return Text;
            default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            var field = (DocumentItemHeaderField)index;
            switch (field)
            {
            // The cast needs a boxed Int32. A null value throws NullReferenceException.
            case DocumentItemHeaderField.Size: Size = (System.Int32)value; break;
            // Accepts null, and any non-string value throws InvalidCastException.
            case DocumentItemHeaderField.Text: Text = (System.String)value; break;
            default: break;
            }
        }
    }
}
