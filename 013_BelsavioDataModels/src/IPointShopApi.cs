namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="PointShopController"/>のAPIを提供する
  /// </summary>
  public interface IPointShopApi
  {
    /// <summary>
    /// ポイントショップのアイテム情報の取得
    /// </summary>
    System.Threading.Tasks.Task<GetPointShopItemsResponse> GetPointShopItemsAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ポイントショップの切り替えバナー一覧の取得
    /// </summary>
    System.Threading.Tasks.Task<GetPointShopRotationBannersResponse> GetPointShopRotationBannersAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// ポイントショップのアイテム購入
    /// </summary>
    System.Threading.Tasks.Task<BuyPointShopItemsResponse> BuyPointShopItemsAsync(BuyPointShopItemsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
