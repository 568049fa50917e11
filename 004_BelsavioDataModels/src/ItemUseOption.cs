/*
 * Models the option attached to using an item as a polymorphic record whose subtype is chosen by a
 * discriminator. The static helpers build each option variant with an item master id of 0, and New
 * creates an empty instance for a given discriminator. The static constructor registers the base
 * type, its single item_master_id field and its subtype list with TypeRepository. The shared
 * ItemMasterId is read and written by field index through IRecordAccessor, so index 0 must stay in
 * step with the registered field.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public abstract class ItemUseOption : IRecordAccessor
    {
        public static ItemUseOption     None          ()                                                => new ItemUseOptionNone();
        /// <summary>
        /// The Position value is cast to PositionIndex before it is stored.
        /// </summary>
        public static ItemUseOption Positional  (int? worldId, Position position) => new ItemUseOptionPosition(0, worldId, (PositionIndex)position);
        public static ItemUseOption UserRename  (string value)                    => new ItemUseOptionUserRename(0, value);
        public static ItemUseOption Job         (int jobId, JobType type)         => new ItemUseOptionJob(0, jobId, (int)type);
        public static ItemUseOption Enhancer    (int equipmentId, int enhancerId) => new ItemUseOptionRemoveEnhancer(0, equipmentId, enhancerId);
        
        public static ItemUseOption ValiantMetamorphose(int valiantId, int templateId) => new ItemUseOptionValiantMetamorphose(0, valiantId, templateId);
        
        public static ItemUseOption Valiant(int valiantId) 
            => new ItemUseOptionValiant(0, valiantId);

        public virtual ItemUseOptionType Discriminator => ItemUseOptionType.None;

        public int ItemMasterId { get; set; }

        public ItemUseOption()
        {
        }

        public ItemUseOption(int itemMasterId)
        {
            ItemMasterId = itemMasterId;
        }

        public ItemUseOption(ItemUseOption x) : this(x.ItemMasterId)
        {
        }

        /// <summary>
        /// Returns a blank instance of the variant named by disc; for example, RemoveEnhancer gives
        /// ItemUseOptionRemoveEnhancer, and any unlisted value, None included, falls through to
        /// ItemUseOptionNone.
        /// </summary>
        public static ItemUseOption New(ItemUseOptionType disc)
        {
            switch (disc)
            {
                case ItemUseOptionType.Position:
                    return new ItemUseOptionPosition();
                case ItemUseOptionType.UserRename:
                    return new ItemUseOptionUserRename();
                case ItemUseOptionType.Job:
                    return new ItemUseOptionJob();
                case ItemUseOptionType.RemoveEnhancer:
                    return new ItemUseOptionRemoveEnhancer();
                case ItemUseOptionType.Valiant:
                    return new ItemUseOptionValiant();
                case ItemUseOptionType.ValiantMetamorphose:
                    return new ItemUseOptionValiantMetamorphose();
                default:
                    return new ItemUseOptionNone();
            }
        }

        /// <summary>
        /// Runs before the first use of ItemUseOption, including construction of any subtype, so
        /// the registration is in place by the time any option exists.
        /// </summary>
        static ItemUseOption()
        {
            var subTypes = new[]
            {
                typeof(ItemUseOptionNone),
                typeof(ItemUseOptionPosition),
                typeof(ItemUseOptionUserRename),
                typeof(ItemUseOptionJob),
                typeof(ItemUseOptionRemoveEnhancer),
                typeof(ItemUseOptionValiant),
                typeof(ItemUseOptionValiantMetamorphose),
            };

            TypeRepository.Register(
                typeof(ItemUseOption),
                new MergedBaseTypeInfo(
                    typeof(ItemUseOption),
                    new[] { new RecordFieldInfo(typeof(int), "item_master_id", 0) },
                    1292216960,
                    subTypes,
                    null));
        }

        /// <summary>
        /// Only index 0 maps to a field; any other index yields null.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
                return ItemMasterId;
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index != 0)
                return;
            // The value must be a boxed int; any other type makes this unboxing cast throw.
            ItemMasterId = (int)value;
        }
    }
}
