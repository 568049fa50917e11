namespace Belsavio.DataModels
{
    /// <summary>
    /// <see cref="IValiant" /> に関連づけられた研究機能を持つクラスを識別します。
    /// </summary>
    public interface IValiantAbilityLearner : IAbilityLearner
    {
        /// <summary>
        /// 関連づけられた <see cref="Valiant" /> を返します。
        /// </summary>
        WelneLio.Inventories.INotifyItemChangedItem<Valiant> Valiant
        {
            // Wrapped so callers can watch the valiant for changes.
            get;
        }
    }
}
