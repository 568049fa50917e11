/*
 * Carries a single integer, VipRank, registered with TypeRepository as field 0. It can be read and
 * written through the typed property or through the index-based Get and Set.
 */
namespace Belsavio.DataModels
{
	using GeneratedCommon.Dependency;
	using GeneratedCommon.Reflection;
	using GeneratedCommon;
	using GeneratedCommon.Repository;
	
	public class ReceiveRankRewardsRequest : IRecordAccessor
	{
		static ReceiveRankRewardsRequest()
		{
			TypeRepository.Register(typeof(ReceiveRankRewardsRequest), new ComplexTypeInfo(
				typeof(ReceiveRankRewardsRequest),
				new []
				{
					new RecordFieldInfo(typeof(int), "vip_rank", 0),
				},
				-1524584194,
				New));
		}

		private static ReceiveRankRewardsRequest New() => new ReceiveRankRewardsRequest();

		public int VipRank { get; set; }
		
		public ReceiveRankRewardsRequest()
		{
		}
		
		public ReceiveRankRewardsRequest(int vipRank)
		{
			this.VipRank = vipRank;
		}
		
		public ReceiveRankRewardsRequest(ReceiveRankRewardsRequest x) : this(
			x.VipRank)
		{
		}

		object IRecordAccessor.Get(int index)
		{
			// Only index 0 maps to VipRank. Other indices return null here and are ignored by Set,
			// and Set throws unless value is a boxed int.
			switch(index)
			{
				case 0: return this.VipRank;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: this.VipRank = (int)value; break;
			}
		}
	}
}
