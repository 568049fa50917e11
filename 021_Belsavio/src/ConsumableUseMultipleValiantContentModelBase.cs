/*
 * Extends the level-point model base with a Valiant value given at construction, readable from
 * outside but only set here.
 */
using WelneLio;
using WelneLio.ComponentModel;

namespace Belsavio
{
    /// <summary>
    /// 勇戦点上昇量を持つ多数使用時の表示モデルの基底
    /// </summary>
    public abstract class ConsumableUseMultipleValiantContentModelBase : ConsumableUseMultipleLevelPointContentModelBase
    {
        public Belsavio.DataModels.Valiant Valiant { get; private set; }

        public ConsumableUseMultipleValiantContentModelBase(Belsavio.DataModels.Consumable consumable, DataModels.Valiant valiant)
            : base(consumable)
        {
            Valiant = valiant;
        }
    }
}
