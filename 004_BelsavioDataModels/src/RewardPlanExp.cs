/*
 * Describes an experience reward that holds only a quantity. The quantity is also its sort order.
 * The static constructor registers the single field and a factory with TypeRepository. No master
 * repository is needed.
 */
using GeneratedCommon.Reflection;
using WelneLio;

namespace Belsavio.DataModels
{
    public class RewardPlanExp : RewardPlan, IRecordAccessor
    {
        /// <summary>
        /// The amount itself sorts the reward: a plan of 500 has Order 500.
        /// </summary>
        public override long Order => Quantity;
        public override RewardPlanType Discriminator => RewardPlanType.Exp;

        public RewardPlanExp()
        {
        }

        public RewardPlanExp(long quantity)
        {
            Quantity = quantity;
        }

        public RewardPlanExp(RewardPlanExp x) : this(x.Quantity)
        {
        }

        static RewardPlanExp()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0),
            };
            TypeRepository.Register(typeof(RewardPlanExp),
                new MergedChildTypeInfo(typeof(RewardPlanExp), fields, 989826611, New, 3, null));
        }

        private static RewardPlanExp New() => new RewardPlanExp();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Any index other than 0 is ignored, and a value that is not a boxed long makes the
            // cast throw.
            if (index == 0) Quantity = (long)value;
        }
    }
}
