/*
 * Describes a friendship point reward that carries only a quantity. The quantity also serves as
 * its Order, so 30 points sort as 30. The static constructor registers the single field and a
 * factory with TypeRepository. The plan needs no master repository.
 */
using GeneratedCommon.Reflection;
using WelneLio;

namespace Belsavio.DataModels
{
    public class RewardPlanFriendshipPoint : RewardPlan, IRecordAccessor
    {
        public override long Order => Quantity;
        public override RewardPlanType Discriminator => RewardPlanType.FriendshipPoint;

        public RewardPlanFriendshipPoint()
        {
        }

        public RewardPlanFriendshipPoint(long quantity)
        {
            Quantity = quantity;
        }

        public RewardPlanFriendshipPoint(RewardPlanFriendshipPoint x) : this(x.Quantity)
        {
        }

        static RewardPlanFriendshipPoint()
        {
            var fields = new[]
            {
                new RecordFieldInfo(typeof(long), "quantity", 0),
            };
            // Field index 0 is quantity, the only index that Get and Set handle.
            TypeRepository.Register(typeof(RewardPlanFriendshipPoint),
                new MergedChildTypeInfo(typeof(RewardPlanFriendshipPoint), fields, 920821268, New, 10, null));
        }

        private static RewardPlanFriendshipPoint New() => new RewardPlanFriendshipPoint();

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Quantity;
                // Any other index returns null.
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // Other indexes are ignored, and a non-long value makes the cast throw.
            if (index == 0) Quantity = (long)value;
        }
    }
}
