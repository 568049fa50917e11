namespace Belsavio.DataModels
{
    /// <summary>
    /// ドラマ表示条件
    /// </summary>
    public enum DramaTriggerConditionType
    {
        /// <summary>指定ジョブが存在する</summary>
        Job = 1,
        /// <summary>指定建物存在する</summary>
        Building,
        /// <summary>指定英雄テンプレートがアサイン可能な状態で存在している</summary>
        ValiantTemplate,
        /// <summary>特定クエストクリア済み</summary>
        QuestCompleted,
        /// <summary>クラフトした装備品を初めて受け取った</summary>
        EquipmentDelivered,
        /// <summary>英雄状態</summary>
        HeroStatusType,
        /// <summary>バッジ</summary>
        Badge,
        /// <summary>空き行軍数</summary>
        EmptyMarchCount,
        /// <summary>兵数</summary>
        SoldierCount,
        /// <summary>負傷兵数</summary>
        WoundedSoldierCount,
        /// <summary>宝箱所持数</summary>
        TreasureBox,
        /// <summary>おすすめSKUグループの購入可能判定</summary>
        RecommendedSkuGroupID,
        /// <summary>期間・日付条件</summary>
        Period,
        /// <summary>ランキングイベント期間 重複ドラマ防止用クライアント側条件</summary>
        RankingEvent,
        /// <summary>端末の言語</summary>
        LanguageCode,
    }
}
