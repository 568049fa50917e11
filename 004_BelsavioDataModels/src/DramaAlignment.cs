namespace Belsavio.DataModels
{
    /// <summary>
    /// Actor配置タイプ
    /// </summary>
    public enum DramaAlignment
    {
        /// <summary>右側</summary>
        Right = 0,
        /// <summary>左側</summary>
        Left = 1,
        /// <summary>中央</summary>
        Center = 2,
        /// <summary>右側画面外</summary>
        RightOutside = 3,
        /// <summary>左側画面外</summary>
        LeftOutside = 4,
        /// <summary>上部右ステージ</summary>
        TopRightStage = 5,
        /// <summary>上部左ステージ</summary>
        TopLeftStage = 6,
        /// <summary>下部右ステージ</summary>
        BottomRightStage = 7,
        /// <summary>下部左ステージ</summary>
        BottomLeftStage = 8,
        /// <summary>中部右ステージ</summary>
        MiddleRightStage = 9,
        /// <summary>中部左ステージ</summary>
        MiddleLeftStage = 10,
    }
}
