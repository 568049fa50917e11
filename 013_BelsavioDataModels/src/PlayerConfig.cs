/*
 * Holds a single player setting, the VIP rank display mode, as a serializable record. The static
 * constructor registers that field under index 0, and the accessor methods read and write it by
 * the same index, either boxed or as a Number.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class PlayerConfig :
        IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// A null target makes the lifted comparison a non-null value against null, so it counts as
        /// a change.
        /// </summary>
        public bool IsChange(PlayerConfig target)
        {
            return VipRankDisplayMode != target?.VipRankDisplayMode;
        }
        
        #region MASTER

        public VipRankDisplayMode VipRankDisplayMode { get; set; }

        #endregion

        #region CONSTRUCTOR

        public PlayerConfig()
        {
        }

        public PlayerConfig(VipRankDisplayMode vipRankDisplayMode)
        {
            VipRankDisplayMode = vipRankDisplayMode;
        }

        static PlayerConfig()
        {
            // Field index 0 here must match case 0 in the four accessor switches below. The
            // factory lambda lets the registry create an empty instance before fields are set by
            // index.
            TypeRepository.Register(typeof(PlayerConfig), new ComplexTypeInfo(
                typeof(PlayerConfig),
                new[]
                    {
                    new RecordFieldInfo( typeof(VipRankDisplayMode), "vip_rank_display_mode", 0, true)
                },
                -1712179471,
                () => new PlayerConfig(),
                null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return VipRankDisplayMode;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return (int)VipRankDisplayMode;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: VipRankDisplayMode = (VipRankDisplayMode)value; break;
                default: break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                // The Number is narrowed to int before the enum cast, mirroring GetNumber, which
                // widens the enum through int.
                case 0: VipRankDisplayMode = (VipRankDisplayMode)(int)value; break;
                default: break;
            }
        }

        #endregion
    }
}
