/*
 * Defines a document item that holds a collaboration master id, an array of platform URL items and
 * a label, and exposes those three values by position through IRecordAccessor. The static
 * constructor registers the field layout with TypeRepository. Positions 0, 1 and 2 in that layout
 * match the cases in Get and Set, so adding a field means changing all three places together.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class DocumentItemOpenUrlAndIncrementCollaborationCounterButton : DocumentItem, IRecordAccessor
    {
        public override DocumentItemType Discriminator => DocumentItemType.OpenUrlAndIncrementCollaborationCounterButton;

        public int CollaborationMasterId { get; set; }

        public PlatformUrlItem[] Items { get; set; }

        public string Label { get; set; }

        public DocumentItemOpenUrlAndIncrementCollaborationCounterButton()
        {
        }

        /// <summary>
        /// A null items sequence leaves Items null rather than empty. Otherwise each element is
        /// replaced by its DeepClone result in a new array, so this array is separate from the
        /// caller's sequence.
        /// </summary>
        public DocumentItemOpenUrlAndIncrementCollaborationCounterButton(int collaborationMasterId, IEnumerable<PlatformUrlItem> items, string label)
        {
            CollaborationMasterId = collaborationMasterId;
            if (items != null) Items = items.Select(a => a.DeepClone()).ToArray();
            Label = label;
        }

        /// <summary>
        /// Copying goes through the constructor above, so the copy gets its own array of cloned
        /// items while Label refers to the same string.
        /// </summary>
        public DocumentItemOpenUrlAndIncrementCollaborationCounterButton(DocumentItemOpenUrlAndIncrementCollaborationCounterButton x) : this(x.CollaborationMasterId, x.Items, x.Label) { }

        static DocumentItemOpenUrlAndIncrementCollaborationCounterButton()
        {
            TypeRepository.Register(typeof(DocumentItemOpenUrlAndIncrementCollaborationCounterButton),
                new MergedChildTypeInfo(typeof(DocumentItemOpenUrlAndIncrementCollaborationCounterButton),
                    new RecordFieldInfo[]
                    {
                        new RecordFieldInfo(typeof(int), "collaboration_master_id", 0),
                        new RecordFieldInfo(typeof(global::Belsavio.DataModels.PlatformUrlItem[]), "items", 1),
                        new RecordFieldInfo(typeof(string), "label", 2)
                    }, -875088068, New, 8, null));
        }

        static DocumentItemOpenUrlAndIncrementCollaborationCounterButton New() => new DocumentItemOpenUrlAndIncrementCollaborationCounterButton();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return CollaborationMasterId;
                case 1: return Items;
                case 2: return Label;
            }
            return null;
        }

        /// <summary>
        /// Unlike the constructor, Set stores the given array as is, without cloning. A null value
        /// at index 0 throws when unboxing to int, and an unknown index is ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: CollaborationMasterId = (int)value; break;
                case 1: Items = (global::Belsavio.DataModels.PlatformUrlItem[])value; break;
                case 2: Label = (string)value; break;
            }
        }
    }
}
