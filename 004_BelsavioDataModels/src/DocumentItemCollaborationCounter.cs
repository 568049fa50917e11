/*
 * Models a document item that shows a counter for one collaboration, made up of a collaboration
 * master id, a title string and an integer count. On first use, the static constructor registers
 * the three fields with TypeRepository under discriminator value 9, along with the New factory.
 * Fields are filled either through the three-value constructor or through New followed by
 * IRecordAccessor.Set, and they are read back through Get. The two accessors use the same field
 * enum, so the indices 0 to 2 in the registration and in the switches refer to the same
 * properties.
 */
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public partial class DocumentItemCollaborationCounter : DocumentItem, IRecordAccessor
    {
        /// <summary>
        /// Fixed CollaborationCounter value for this subclass.
        /// </summary>
        public override Belsavio.DataModels.DocumentItemType Discriminator { get { return Belsavio.DataModels.DocumentItemType.CollaborationCounter; } }

        public System.Int32 CollaborationMasterId {get;set;}

        /// <summary>
        /// May be null, because both the constructor and Set store whatever reference they receive.
        /// </summary>
        public System.String Title {get;set;}

        /// <summary>
        /// A plain Int32 that is stored as given, with no bounds check on zero or negative values.
        /// </summary>
        public System.Int32 Count {get;set;}

        public DocumentItemCollaborationCounter()
        { }

        public DocumentItemCollaborationCounter(
            System.Int32 collaborationMasterId
            , System.String title
            , System.Int32 count
        )
        {
            CollaborationMasterId = collaborationMasterId;
            Title = title;
            Count = count;
        }

        /// <summary>
        /// Strings are immutable, so sharing x.Title between the two objects is harmless. The
        /// integer values are copied.
        /// </summary>
        public DocumentItemCollaborationCounter(DocumentItemCollaborationCounter x)
            : this(
                collaborationMasterId:x.CollaborationMasterId
                , title:x.Title
                , count:x.Count
            )
        {}

        /// <summary>
        /// Runs once before first use, and it ties each column name to its enum index.
        /// </summary>
        static DocumentItemCollaborationCounter()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.DocumentItemCollaborationCounter),
                new MergedChildTypeInfo(
                    type: typeof(Belsavio.DataModels.DocumentItemCollaborationCounter),
                    fields: new[]
                    {
                        new RecordFieldInfo(typeof(System.Int32), "collaboration_master_id", (int)DocumentItemCollaborationCounterField.CollaborationMasterId)
                        , new RecordFieldInfo(typeof(System.String), "title", (int)DocumentItemCollaborationCounterField.Title)
                        , new RecordFieldInfo(typeof(System.Int32), "count", (int)DocumentItemCollaborationCounterField.Count)
                        },
                    schemaIdSeed: 1591352837,
                    func: New,
                    discriminatorValue: 9,
                    predecessor: null
                )
            );
        }

        static Belsavio.DataModels.DocumentItemCollaborationCounter New()
        {
            return new Belsavio.DataModels.DocumentItemCollaborationCounter();
        }

        /// <summary>
        /// Returns the boxed integers or the title string. Any other index, such as 3, gives null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            var field = (DocumentItemCollaborationCounterField)index;
            switch (field)
            {
            case DocumentItemCollaborationCounterField.CollaborationMasterId: return CollaborationMasterId;
            case DocumentItemCollaborationCounterField.Title: return Title;
            case DocumentItemCollaborationCounterField.Count: return Count;
            default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            var field = (DocumentItemCollaborationCounterField)index;
            switch (field)
            {
            case DocumentItemCollaborationCounterField.CollaborationMasterId: CollaborationMasterId = (System.Int32)value; break;
            // A null value is accepted and clears Title. A non-string value throws
            // InvalidCastException.
            case DocumentItemCollaborationCounterField.Title: Title = (System.String)value; break;
            // Needs a boxed Int32. Null throws NullReferenceException.
            case DocumentItemCollaborationCounterField.Count: Count = (System.Int32)value; break;
            default: break;
            }
        }
    }
}
