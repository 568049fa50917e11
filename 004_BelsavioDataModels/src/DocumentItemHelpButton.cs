/*
 * Models a help button in a document, made up of an integer help id and a label string. The static
 * constructor registers both fields, the New factory and discriminator value 5 with TypeRepository
 * on first use. Callers either build instances through the constructor or create one through New
 * and then assign each field through IRecordAccessor.Set. Get returns the same fields by index,
 * and an unknown index returns null.
 */
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public partial class DocumentItemHelpButton : DocumentItem, IRecordAccessor
    {
        /// <summary>
        /// Fixed HelpButton value for this subclass.
        /// </summary>
        public override Belsavio.DataModels.DocumentItemType Discriminator { get { return Belsavio.DataModels.DocumentItemType.HelpButton; } }

        public System.Int32 HelpId {get;set;}

        /// <summary>
        /// May hold null, because neither the constructor nor Set checks for it.
        /// </summary>
        public System.String Label {get;set;}

        public DocumentItemHelpButton()
        { }

        public DocumentItemHelpButton(
            System.Int32 helpId
            , System.String label
        )
        {
            HelpId = helpId;
            Label = label;
        }

        /// <summary>
        /// Copies the help id and label from x. A null x throws NullReferenceException.
        /// </summary>
        public DocumentItemHelpButton(DocumentItemHelpButton x)
            : this(
                helpId:x.HelpId
                , label:x.Label
            )
        {}

        /// <summary>
        /// The static constructor runs once before first use. The field order here gives each name
        /// its accessor index.
        /// </summary>
        static DocumentItemHelpButton()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.DocumentItemHelpButton),
                new MergedChildTypeInfo(
                    type: typeof(Belsavio.DataModels.DocumentItemHelpButton),
                    fields: new[]
                    {
                        new RecordFieldInfo(typeof(System.Int32), "help_id", (int)DocumentItemHelpButtonField.HelpId)
                        , new RecordFieldInfo(typeof(System.String), "label", (int)DocumentItemHelpButtonField.Label)
                        },
                    schemaIdSeed: -1501136168,
                    func: New,
                    discriminatorValue: 5,
                    predecessor: null
                )
            );
        }

        static Belsavio.DataModels.DocumentItemHelpButton New()
        {
            return new Belsavio.DataModels.DocumentItemHelpButton();
        }

        object IRecordAccessor.Get(int index)
        {
            var field = (DocumentItemHelpButtonField)index;
            switch (field)
            {
            // HelpId is boxed on return. An index that no case matches returns null.
            case DocumentItemHelpButtonField.HelpId: return HelpId;
            case DocumentItemHelpButtonField.Label: return Label;
            default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            var field = (DocumentItemHelpButtonField)index;
            switch (field)
            {
            // Only a boxed Int32 unboxes here. Anything else throws InvalidCastException.
            case DocumentItemHelpButtonField.HelpId: HelpId = (System.Int32)value; break;
            case DocumentItemHelpButtonField.Label: Label = (System.String)value; break;
            // Unknown indices leave both properties unchanged.
            default: break;
            }
        }
    }
}
