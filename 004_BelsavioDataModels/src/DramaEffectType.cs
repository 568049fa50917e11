namespace Belsavio.DataModels
{
    /// <summary>
    /// エフェクトタイプ
    /// </summary>
    public enum DramaEffectType
    {
        /// <summary>なし</summary>
        None = 0,
        /// <summary>白フラッシュ</summary>
        Flash = 1,
        /// <summary>振動</summary>
        Shake = 2,
        /// <summary>ブラー</summary>
        Blur = 3,
        /// <summary>点滅</summary>
        Blink = 4,
    }
}
