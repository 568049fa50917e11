namespace Belsavio.DataModels
{
    /// <summary>
    /// ドラマ出現タイプ
    /// </summary>
    public enum DramaAppearanceType
    {
        /// <summary>なし</summary>
        None = 0,
        /// <summary>フェードイン</summary>
        Fade = 1,
        /// <summary>横からのスライド</summary>
        Side = 2,
        /// <summary>下からのスライド</summary>
        Below = 3,
        /// <summary>ジャンプ表示</summary>
        Jump = 4,
    }
}
