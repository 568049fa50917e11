/*
 * Models a document button that carries only a label string, which makes it the smallest of these
 * item kinds. The static constructor registers this single field, the New factory and
 * discriminator value 10 with TypeRepository when the class is first touched. An instance is built
 * either from the one-value constructor or from New followed by IRecordAccessor.Set. Get reads the
 * label back by the same enum index.
 */
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public partial class DocumentItemOpenInvitationUrlButton : DocumentItem, IRecordAccessor
    {
        /// <summary>
        /// Fixed OpenInvitationUrlButton value for this subclass.
        /// </summary>
        public override Belsavio.DataModels.DocumentItemType Discriminator { get { return Belsavio.DataModels.DocumentItemType.OpenInvitationUrlButton; } }

        /// <summary>
        /// Neither the constructor nor Set checks this value, so null is possible.
        /// </summary>
        public System.String Label {get;set;}

        public DocumentItemOpenInvitationUrlButton()
        { }

        public DocumentItemOpenInvitationUrlButton(
            System.String label
        )
        {
            Label = label;
        }

        /// <summary>
        /// Copies the label reference from x, and a null x throws NullReferenceException.
        /// </summary>
        public DocumentItemOpenInvitationUrlButton(DocumentItemOpenInvitationUrlButton x)
            : this(
                label:x.Label
            )
        {}

        /// <summary>
        /// Registration runs once per application domain, before the first use of the class.
        /// </summary>
        static DocumentItemOpenInvitationUrlButton()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.DocumentItemOpenInvitationUrlButton),
                new MergedChildTypeInfo(
                    type: typeof(Belsavio.DataModels.DocumentItemOpenInvitationUrlButton),
                    fields: new[]
                    {
                        new RecordFieldInfo(typeof(System.String), "label", (int)DocumentItemOpenInvitationUrlButtonField.Label)
                        },
                    schemaIdSeed: 985901200,
                    func: New,
                    discriminatorValue: 10,
                    predecessor: null
                )
            );
        }

        static Belsavio.DataModels.DocumentItemOpenInvitationUrlButton New()
        {
            return new Belsavio.DataModels.DocumentItemOpenInvitationUrlButton();
        }

        object IRecordAccessor.Get(int index)
        {
            var field = (DocumentItemOpenInvitationUrlButtonField)index;
            switch (field)
            {
            // Returns the label as stored, and any other index returns null.
            case DocumentItemOpenInvitationUrlButtonField.Label: return Label;
            default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            var field = (DocumentItemOpenInvitationUrlButtonField)index;
            switch (field)
            {
            // Accepts null. A value that is not a string throws InvalidCastException.
            case DocumentItemOpenInvitationUrlButtonField.Label: Label = (System.String)value; break;
            default: break;
            }
        }
    }
}
