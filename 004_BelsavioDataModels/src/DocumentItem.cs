/*
 * Abstract base for ten kinds of document item, such as text, banner, header and several button
 * variants. It registers itself as a base type with no fields and lists the ten subclasses as
 * successors. New(disc) turns a discriminator into an empty instance of the matching subclass,
 * falling back to DocumentItemText for any value it doesn't list. The private parameterless New
 * returns null, because the abstract base cannot be built. The empty Get and Set switches mean
 * that all readable fields live in the subclasses.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public abstract partial class DocumentItem : IRecordAccessor
    {
        /// <summary>
        /// Returns the enum's default value. Each subclass replaces it with its own constant.
        /// </summary>
        public virtual Belsavio.DataModels.DocumentItemType Discriminator { get { return default(Belsavio.DataModels.DocumentItemType); } }

        public DocumentItem()
        { }

        /// <summary>
        /// Copies nothing, because the base holds no state.
        /// </summary>
        public DocumentItem(DocumentItem x)
            : this(
            )
        {}

        /// <summary>
        /// Adding a DocumentItemType means adding a case here as well as a successor entry below.
        /// Without the case, the new value would quietly produce a DocumentItemText.
        /// </summary>
        public static Belsavio.DataModels.DocumentItem New(Belsavio.DataModels.DocumentItemType disc)
        {
            switch (disc)
            {
                case Belsavio.DataModels.DocumentItemType.Text: return new Belsavio.DataModels.DocumentItemText();
                case Belsavio.DataModels.DocumentItemType.Banner: return new Belsavio.DataModels.DocumentItemBanner();
                case Belsavio.DataModels.DocumentItemType.PageButton: return new Belsavio.DataModels.DocumentItemPageButton();
                case Belsavio.DataModels.DocumentItemType.Header: return new Belsavio.DataModels.DocumentItemHeader();
                case Belsavio.DataModels.DocumentItemType.HelpButton: return new Belsavio.DataModels.DocumentItemHelpButton();
                case Belsavio.DataModels.DocumentItemType.OpenUrlButton: return new Belsavio.DataModels.DocumentItemOpenUrlButton();
                case Belsavio.DataModels.DocumentItemType.OpenCollaborationUrlButton: return new Belsavio.DataModels.DocumentItemOpenCollaborationUrlButton();
                case Belsavio.DataModels.DocumentItemType.OpenUrlAndIncrementCollaborationCounterButton: return new Belsavio.DataModels.DocumentItemOpenUrlAndIncrementCollaborationCounterButton();
                case Belsavio.DataModels.DocumentItemType.CollaborationCounter: return new Belsavio.DataModels.DocumentItemCollaborationCounter();
                case Belsavio.DataModels.DocumentItemType.OpenInvitationUrlButton: return new Belsavio.DataModels.DocumentItemOpenInvitationUrlButton();
                // Unknown or default discriminators yield a text item, so a caller always receives
                // a non-null instance.
                default: return new Belsavio.DataModels.DocumentItemText();
            }
        }

        /// <summary>
        /// Runs once before the base type is first used. The successors array names every subclass
        /// that the registry should accept for this base.
        /// </summary>
        static DocumentItem()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.DocumentItem),
                new MergedBaseTypeInfo(
                    type: typeof(Belsavio.DataModels.DocumentItem),
                    fields: new RecordFieldInfo[]
                    {
                    },
                    schemaIdSeed: 1424643819,
                    predecessor: null,
                    successors: new[]
                    {
                        typeof(Belsavio.DataModels.DocumentItemText)
                        , typeof(Belsavio.DataModels.DocumentItemBanner)
                        , typeof(Belsavio.DataModels.DocumentItemPageButton)
                        , typeof(Belsavio.DataModels.DocumentItemHeader)
                        , typeof(Belsavio.DataModels.DocumentItemHelpButton)
                        , typeof(Belsavio.DataModels.DocumentItemOpenUrlButton)
                        , typeof(Belsavio.DataModels.DocumentItemOpenCollaborationUrlButton)
                        , typeof(Belsavio.DataModels.DocumentItemOpenUrlAndIncrementCollaborationCounterButton)
                        , typeof(Belsavio.DataModels.DocumentItemCollaborationCounter)
                        , typeof(Belsavio.DataModels.DocumentItemOpenInvitationUrlButton)
                    }
                )
            );
        }

        /// <summary>
        /// Returns null because an abstract base can't be instantiated.
        /// </summary>
        static Belsavio.DataModels.DocumentItem New()
        {
            return null;
        }

        /// <summary>
        /// The base declares no fields, so every index returns null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            var field = (DocumentItemField)index;
            switch (field)
            {
            default: return null;
            }
        }

        /// <summary>
        /// Every index is ignored, because the base declares no fields.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            var field = (DocumentItemField)index;
            switch (field)
            {
            default: break;
            }
        }
    }
}
