namespace Belsavio.DataModels
{
    /// <summary>
    /// DramaAction 種別
    /// </summary>
    public enum DramaActionType
    {
        /// <summary>ドラマ表示</summary>
        ShowActor = 1,
        /// <summary>非表示</summary>
        HideActor = 2,
        /// <summary>ドラマエフェクト</summary>
        EffectActor = 10,
        /// <summary>指し棒表示</summary>
        ShowArrow = 4,
        /// <summary>指し棒非表示</summary>
        HideArrow = 5,
        /// <summary>エフェクト</summary>
        Effect = 6,
        /// <summary>背景表示</summary>
        Background,
        /// <summary>窓を閉じる</summary>
        HideWindow,
        /// <summary>窓エフェクト</summary>
        EffectWindow = 21,
        /// <summary>選択肢</summary>
        Selection = 9,
        /// <summary>シャッター閉める</summary>
        CloseShutter = 11,
        /// <summary>シャッター開ける</summary>
        OpenShutter = 12,
        /// <summary>アニメーション表示</summary>
        ShowAnimation = 13,
        /// <summary>アニメーション切り替え</summary>
        ChangeAnimation = 14,
        /// <summary>アニメーション非表示</summary>
        HideAnimation = 15,
        /// <summary>BGM再生</summary>
        PlayBgm = 16,
        /// <summary>SE再生</summary>
        PlaySe = 17,
        /// <summary>SE停止</summary>
        StopSe = 18,
        /// <summary>テロップ</summary>
        Telop = 19,
        /// <summary>スライドショー</summary>
        Slideshow = 22,
        /// <summary>ムービー再生</summary>
        PlayMovie = 23,
        /// <summary>URL表示</summary>
        OpenUrl = 24,
        /// <summary>アプリレビュー表示</summary>
        ReviewApplication = 25,
        /// <summary>ドラマスキップボタン表示</summary>
        ShowSkipButton = 26,
        /// <summary>バナー表示</summary>
        ShowBanner = 27,
        /// <summary>バナー非表示</summary>
        HideBanner = 28,
        /// <summary>シリアルショップを開く</summary>
        ShowShopItemDialog = 29,
    }
}
