namespace Belsavio.DataModels
{
    public enum RewardPlanType
    {
        /// <summary>
        /// Ids 1 to 13 must match the server's reward plan kinds.
        /// </summary>
        Consumable      = 1, // 消費アイテム
        Resource        = 2, // 資源
        Exp             = 3, // 武将・兵経験値
        Equipment       = 4, // 武具
        Material        = 5, // 都市クラフト部プランナー
        Enhancer        = 6, // エンハンサー
        TreasureBox     = 7, // 宝箱
        AllianceGift    = 8, // 同盟ギフト
        UserIcon        = 9, // ユーザーアイコン
        FriendshipPoint = 10, // 信頼値
        ValiantUnlock = 11, // 武将解放
        StoryUnlock = 12, // 挿話解放
        FriendshipGrade = 13, // 人材等級
    }
}
