/*
 * Describes a reward that grants a user icon together with a quantity. Name and Order come from
 * the held Icon object, not from a master lookup, so no repository is involved. The static
 * constructor registers the quantity and icon fields and a factory with TypeRepository.
 */
using GeneratedCommon.Reflection;
using WelneLio;

namespace Belsavio.DataModels
{
    public class RewardPlanUserIcon : RewardPlan, IRecordAccessor
    {
        /// <summary>
        /// Name and Order both read Icon directly, so Icon must be set before either is used.
        /// </summary>
        public override string Name => Icon.Name;
        public override long Order => Icon.Order;
        public override RewardPlanType Discriminator => RewardPlanType.UserIcon;

        public Icon Icon { get; set; }

        public RewardPlanUserIcon()
        {
        }

        public RewardPlanUserIcon(long quantity, Icon icon)
        {
            Quantity = quantity;
            // The icon is deep-cloned, so this plan never shares an Icon with the caller. A null
            // icon leaves Icon null.
            if (icon != null) Icon = icon.DeepClone();
        }

        /// <summary>
        /// Passing through the main constructor means a copied plan gets its own deep clone of the
        /// icon.
        /// </summary>
        public RewardPlanUserIcon(RewardPlanUserIcon x) : this(x.Quantity, x.Icon)
        {
        }

        static RewardPlanUserIcon()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0),
                new RecordFieldInfo(typeof(Icon), "icon", 1),
            };
            TypeRepository.Register(typeof(RewardPlanUserIcon),
                new MergedChildTypeInfo(typeof(RewardPlanUserIcon), fields, -1142587460, New, 9, null));
        }

        private static RewardPlanUserIcon New() => new RewardPlanUserIcon();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                case 1: return Icon;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Quantity = (long)value; break;
                // Unlike the constructor, this stores the given Icon as is, with no clone.
                case 1: Icon = (Icon)value; break;
            }
        }
    }
}
