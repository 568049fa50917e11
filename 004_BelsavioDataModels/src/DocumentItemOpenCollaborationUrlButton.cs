/*
 * Models a document button tied to one collaboration. It carries an id, a URL, a label, and a
 * second label and message whose names suggest they are used when the collaboration is not
 * completed. On first use, the static constructor registers these five fields under discriminator
 * value 7 with TypeRepository, along with the New factory. The five-value constructor fills
 * everything at once, while a record loader creates a blank instance through New and assigns each
 * column through IRecordAccessor.Set. Get and Set map the indices 0 to 4 to the five properties
 * through one field enum.
 */
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public partial class DocumentItemOpenCollaborationUrlButton : DocumentItem, IRecordAccessor
    {
        /// <summary>
        /// Always OpenCollaborationUrlButton for this subclass.
        /// </summary>
        public override Belsavio.DataModels.DocumentItemType Discriminator { get { return Belsavio.DataModels.DocumentItemType.OpenCollaborationUrlButton; } }

        public System.Int32 CollaborationMasterId {get;set;}

        /// <summary>
        /// Stored as a plain string, with no parsing or format check, and it may be null.
        /// </summary>
        public System.String Url {get;set;}

        public System.String Label {get;set;}

        /// <summary>
        /// Kept separately from Label, so the two strings can differ.
        /// </summary>
        public System.String NoncompletionLabel {get;set;}

        public System.String NoncompletionMessage {get;set;}

        public DocumentItemOpenCollaborationUrlButton()
        { }

        /// <summary>
        /// Each string is stored as given, including null or empty values. The id is copied as an
        /// integer.
        /// </summary>
        public DocumentItemOpenCollaborationUrlButton(
            System.Int32 collaborationMasterId
            , System.String url
            , System.String label
            , System.String noncompletionLabel
            , System.String noncompletionMessage
        )
        {
            CollaborationMasterId = collaborationMasterId;
            Url = url;
            Label = label;
            NoncompletionLabel = noncompletionLabel;
            NoncompletionMessage = noncompletionMessage;
        }

        /// <summary>
        /// Passes all five values from x to the main constructor. The strings are shared by
        /// reference, which is harmless because strings are immutable.
        /// </summary>
        public DocumentItemOpenCollaborationUrlButton(DocumentItemOpenCollaborationUrlButton x)
            : this(
                collaborationMasterId:x.CollaborationMasterId
                , url:x.Url
                , label:x.Label
                , noncompletionLabel:x.NoncompletionLabel
                , noncompletionMessage:x.NoncompletionMessage
            )
        {}

        /// <summary>
        /// Runs once before first use, and it lists the five fields with their column names and
        /// enum indices.
        /// </summary>
        static DocumentItemOpenCollaborationUrlButton()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.DocumentItemOpenCollaborationUrlButton),
                new MergedChildTypeInfo(
                    type: typeof(Belsavio.DataModels.DocumentItemOpenCollaborationUrlButton),
                    fields: new[]
                    {
                        new RecordFieldInfo(typeof(System.Int32), "collaboration_master_id", (int)DocumentItemOpenCollaborationUrlButtonField.CollaborationMasterId)
                        , new RecordFieldInfo(typeof(System.String), "url", (int)DocumentItemOpenCollaborationUrlButtonField.Url)
                        , new RecordFieldInfo(typeof(System.String), "label", (int)DocumentItemOpenCollaborationUrlButtonField.Label)
                        , new RecordFieldInfo(typeof(System.String), "noncompletion_label", (int)DocumentItemOpenCollaborationUrlButtonField.NoncompletionLabel)
                        , new RecordFieldInfo(typeof(System.String), "noncompletion_message", (int)DocumentItemOpenCollaborationUrlButtonField.NoncompletionMessage)
                        },
                    schemaIdSeed: -2069360176,
                    func: New,
                    discriminatorValue: 7,
                    predecessor: null
                )
            );
        }

        /// <summary>
        /// Handed to the registry as the factory. It returns an instance with a zero id and null
        /// strings.
        /// </summary>
        static Belsavio.DataModels.DocumentItemOpenCollaborationUrlButton New()
        {
            return new Belsavio.DataModels.DocumentItemOpenCollaborationUrlButton();
        }

        object IRecordAccessor.Get(int index)
        {
            var field = (DocumentItemOpenCollaborationUrlButtonField)index;
            switch (field)
            {
            // The id is boxed, and strings come back as stored. Any index past the five cases
            // returns null.
            case DocumentItemOpenCollaborationUrlButtonField.CollaborationMasterId: return CollaborationMasterId;
            case DocumentItemOpenCollaborationUrlButtonField.Url: return Url;
            case DocumentItemOpenCollaborationUrlButtonField.Label: return Label;
            case DocumentItemOpenCollaborationUrlButtonField.NoncompletionLabel: return NoncompletionLabel;
            case DocumentItemOpenCollaborationUrlButtonField.NoncompletionMessage: return NoncompletionMessage;
            default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            var field = (DocumentItemOpenCollaborationUrlButtonField)index;
            switch (field)
            {
            // Needs a boxed Int32. Null throws NullReferenceException, and other types throw
            // InvalidCastException.
            case DocumentItemOpenCollaborationUrlButtonField.CollaborationMasterId: CollaborationMasterId = (System.Int32)value; break;
            // Each string case accepts null, and a non-string value throws InvalidCastException.
            case DocumentItemOpenCollaborationUrlButtonField.Url: Url = (System.String)value; break;
            case DocumentItemOpenCollaborationUrlButtonField.Label: Label = (System.String)value; break;
            case DocumentItemOpenCollaborationUrlButtonField.NoncompletionLabel: NoncompletionLabel = (System.String)value; break;
            case DocumentItemOpenCollaborationUrlButtonField.NoncompletionMessage: NoncompletionMessage = (System.String)value; break;
            // An unknown index is ignored.
            default: break;
            }
        }
    }
}
