namespace Belsavio.DataModels
{
  /// <summary>
  /// <see cref="GalleryController"/>のAPIを提供する
  /// </summary>
  public interface IGalleryApi
  {
    /// <summary>
    /// プレイヤーが所持するレアリティ毎のギャラリーアイテムの総数を取得する
    /// </summary>
    System.Threading.Tasks.Task<GetEachGradeGalleryItemsCountsResponse> GetEachGradeGalleryItemsCountsAsync(GetEachGradeGalleryItemsCountsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    /// <summary>
    /// プレイヤーが所持するギャラリーアイテムを一覧で取得する
    /// </summary>
    System.Threading.Tasks.Task<GetGalleryItemsResponse> GetGalleryItemsAsync(GetGalleryItemsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
  }

}
