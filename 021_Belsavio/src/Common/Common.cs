namespace Belsavio.Common
{
    /// <summary>
    /// Cancel is 0, so an unset result reads as Cancel rather than Used.
    /// </summary>
    public enum ConsumableUseDialogResult
    {
        Cancel,
        Used,
    }

    /// <summary>
    /// 対象キャラクター会話内容を指定する
    /// </summary>
    public enum VoiceType
    {
        /// <summary>
        /// ボイス再生しない
        /// </summary>
        Nil,

        /// <summary>
        /// 挨拶
        /// </summary>
        Greeting,

        /// <summary>
        /// リアクション
        /// </summary>
        Reaction,

        /// <summary>
        /// 常駐コメント
        /// </summary>
        Persistent,

        /// <summary>
        /// レベルアップ
        /// </summary>
        LeveledUp,

        /// <summary>
        /// ハーフ: 捕獲、生捕、
        /// フル: 封印、生封印、
        ///       封抜き最終勝利
        /// </summary>
        Captured,

        /// <summary>
        /// ハーフ: 封抜始め、
        /// フル: 抜始め、封抜最後尾待機死亡、
        ///       抜最終挑戦者負け、生封抜最終勝利
        /// </summary>
        Sealed,

        /// <summary>
        /// ハーフ: 捕獲者負け、生捕者負け、
        /// フル: 封印者負け、生封印者負け、
        ///       生封抜挑戦者負け、各ハーフ以外敗北
        /// </summary>
        Dead,

        /// <summary>
        /// 建造完了
        /// </summary>
        Built,

        /// <summary>
        /// 研究終了
        /// </summary>
        Researched,

        /// <summary>
        /// 情報を見つめたとき
        /// </summary>
        Detail,

        /// <summary>
        /// 報酬取得
        /// </summary>
        AcquiredReward,

        /// <summary>
        /// お勧めSKUアイテム
        /// </summary>
        RecommendedSkuItem,

        /// <summary>
        /// デイリーボーナス獲得時
        /// </summary>
        DailyBonus,

        /// <summary>
        /// 城攻撃時
        /// </summary>
        AttackCity,

        /// <summary>
        /// 城防衛時
        /// </summary>
        DefenseCity,

        /// <summary>
        /// フィールドボス出撃時
        /// </summary>
        AttackFieldBoss,

        /// <summary>
        /// アイテム使用時
        /// </summary>
        ItemUse,

        /// <summary>
        /// ガチャ召喚時
        /// </summary>
        Summoned,

        /// <summary>
        /// Introductionで再生
        /// </summary>
        Introduction,

        /// <summary>
        /// ランキングイベント好記録用
        /// </summary>
        RankingEventGoodRecord,

        /// <summary>
        /// ランキングイベント秀逸な記録用
        /// </summary>
        RankingEventExcellentRecord,

        /// <summary>
        /// 連続タップ
        /// </summary>
        ValiantMau,

        /// <summary>
        /// 連続タップ（10回以上）
        /// </summary>
        ValiantMausHigh,
    }
}
