namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="PaymentController"/>のAPIを提供する
  /// </summary>
  public interface IPaymentApi
  {
    /// <summary>
    /// 品目を購入する
    /// </summary>
    System.Threading.Tasks.Task<BuySkuItemResponse> BuySkuItemAsync(BuySkuItemRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 品目のラインナップを取得する
    /// </summary>
    System.Threading.Tasks.Task<GetSkuLineupResponse> GetSkuLineupAsync(GetSkuLineupRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 品目を交換する
    /// </summary>
    System.Threading.Tasks.Task<ExchangeSkuItemResponse> ExchangeSkuItemAsync(ExchangeSkuItemRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// おすすめラインナップの同期を行う
    /// </summary>
    System.Threading.Tasks.Task<SynchronizeRecommendedLineupResponse> SynchronizeRecommendedLineupAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 課金コイン詳細を取得
    /// </summary>
    System.Threading.Tasks.Task<GetChargeCoinDetailResponse> GetChargeCoinDetailAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// 課金のために生年月日を設定します
    /// </summary>
    System.Threading.Tasks.Task<SetBirthDateResponse> SetBirthDateAsync(SetBirthDateRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }
}
