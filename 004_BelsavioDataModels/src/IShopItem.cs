using WelneLio.Inventories;


namespace Belsavio.DataModels
{
    /// <summary>
    /// 商品のマスターを識別します。
    /// </summary>
    public interface IShopItem
    {
        /// <summary>
        /// 販売可能かどうかを返します。
        /// </summary>
        bool ForSale
        {
            // Whether the item is on sale at all; ForSaleBy checks it per currency parameter.
            get;
        }

        /// <summary>
        /// 指定されたパラメータでの販売可能かどうかを返します。
        /// </summary>
        bool ForSaleBy(ParameterCode code);

        /// <summary>
        /// 指定されたパラメータでの購入能力を返します。
        /// </summary>
        BuyAbility GetBuyAbility(ParameterCode code);

        /// <summary>
        /// 必要なアライアンスレベルを返します。
        /// </summary>
        int RequiredAllianceLevel
        {
            // Alliance level a buyer must reach.
            get;
        }

        /// <summary>
        /// 指定されたパラメータでの販売価格を返します。
        /// </summary>
        long? GetPrice(ParameterCode code);

        /// <summary>
        /// 商品名を返します。
        /// </summary>
        string Name
        {
            get;
        }
    }
}
