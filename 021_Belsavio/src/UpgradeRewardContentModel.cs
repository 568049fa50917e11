/*
 * One display row built from either a reward plan or an ability upgrade item. Quantity is already
 * text: the reward's quantity through ToSeparateString, or the item's difference string.
 */
using Belsavio.DataModels;
using WelneLio;

namespace Belsavio
{
    /// <summary>
    /// 強化の報酬・ボーナス1行の表示モデル。Index は行の背景の濃淡に使う。
    /// </summary>
    public class UpgradeRewardContentModel
    {
        public UpgradeRewardContentModel(RewardPlan reward, int index)
        {
            Name = reward.Name;
            Quantity = reward.Quantity.ToSeparateString();
            Index = index;
        }

        public UpgradeRewardContentModel(AbilityUpgradeItem amenity, int index)
        {
            Name = amenity.Name;
            Quantity = amenity.GetDifferenceString();
            Index = index;
        }

        public string Name { get; }

        public string Quantity { get; }

        public int Index { get; }
    }
}
