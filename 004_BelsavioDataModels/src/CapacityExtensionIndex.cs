namespace Belsavio.DataModels
{
    /// <summary>
    /// 拡張タイプ (0 はシステム予約)
    /// </summary>
    public enum CapacityExtensionIndex
    {
        /// <summary>装備品所持上限拡張 </summary>
        Equipment = 1,
        /// <summary>ブックマーク上限拡張 </summary>
        Bookmark = 2,
    }
}
