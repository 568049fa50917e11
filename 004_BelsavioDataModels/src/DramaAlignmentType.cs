namespace Belsavio.DataModels
{
    /// <summary>
    /// Actor配置タイプ識別
    /// </summary>
    public enum DramaAlignmentType
    {
        /// <summary>全身立ち絵</summary>
        Wholebody,
        /// <summary>カットイン</summary>
        Cutin,
        /// <summary>チュートリアル表示テキスト</summary>
        Tutorial,
    }
}
