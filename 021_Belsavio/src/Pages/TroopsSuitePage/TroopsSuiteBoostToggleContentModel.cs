using GeneratedCommon.Data;
using Belsavio.DataModels;

namespace Belsavio.Pages.TroopsSuitePage
{
    /// <summary>
    /// 見た目・編成ページ リストビュー：兵数ブースト 要素の
    /// ViewModel
    /// </summary>
    public class TroopsSuiteBoostToggleContentModel : BindableBase
    {
        /// <summary>
        /// 兵数ブースト倍率
        /// </summary>
        public TroopsSuiteBoostToggleContentModel(TroopsSuiteBoostMaster master)
        {
            Master = master;
            // A null master stands for no boost: rate 0 and ratio 1, so the soldier count is
            // unchanged.
            BoostRate = master != null ? master.BoostRate : 0;
            BoostRatio = master != null ? master.BoostRate.GainToRatio() : 1;
        }

        /// <summary>
        /// 兵数ブースト倍率マスター
        /// </summary>
        public TroopsSuiteBoostMaster Master { get; private set; }
        /// <summary>
        /// 兵数ブースト倍率
        /// </summary>
        public int BoostRate { get; private set; }
        /// <summary>
        /// 兵数ブースト倍率(1～2.5倍)
        /// </summary>
        public double BoostRatio { get; private set; }
    }
}
