/*
 * One row of the rank list, wrapping a rank master together with a locked flag that its creator
 * decides.
 */
using Belsavio.DataModels;

namespace Belsavio.Pages.Vip
{
    public class VipRankListContentModel
    {
        VipRankMaster _master;

        public VipRankListContentModel(VipRankMaster master, bool isLocked)
        {
            _master = master;
            IsLocked = isLocked;
        }

        /// <summary>
        /// Read from the master on every access.
        /// </summary>
        public int Rank
        {
            get { return _master.Rank; }
        }

        public bool IsLocked
        {
            get;
            private set;
        }
    }
}
