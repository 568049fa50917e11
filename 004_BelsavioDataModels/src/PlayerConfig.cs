/*
 * Holds one player setting, the VIP rank display mode, and registers it with TypeRepository so
 * record code can create it through New and read or write it as field index 0 through Get and Set.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class PlayerConfig : IRecordAccessor
	{
		public bool IsChange(PlayerConfig target)
		{
			// A null target always counts as a change, because the lifted comparison of an enum
			// value with null is unequal.
			return VipRankDisplayMode != target?.VipRankDisplayMode;
		}

		public VipRankDisplayMode VipRankDisplayMode { get; set; }

		public PlayerConfig()
		{
		}

		public PlayerConfig(VipRankDisplayMode vipRankDisplayMode)
		{
			VipRankDisplayMode = vipRankDisplayMode;
		}

		public PlayerConfig(PlayerConfig x)
			: this(x.VipRankDisplayMode)
		{
		}

		static PlayerConfig()
		{
			TypeRepository.Register(typeof(PlayerConfig), new ComplexTypeInfo(typeof(PlayerConfig), new[]
			{
				new RecordFieldInfo(typeof(VipRankDisplayMode), "vip_rank_display_mode", 0),
			}, 192180303, New, null));
		}

		private static PlayerConfig New() => new PlayerConfig();

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return VipRankDisplayMode;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: VipRankDisplayMode = (VipRankDisplayMode)value; break;
			}
		}
	}
}
