/*
 * Badge kinds are sequential codes starting at 0x01, not bits: 0x03 is its own kind rather than
 * 0x01 | 0x02, and 0 is not a member. A value therefore names exactly one badge and cannot hold a
 * combination of several.
 */
namespace Belsavio.DataModels
{
    public enum BadgeType
    {
        /// <summary>クエスト達成</summary>
        QuestCompleted         = 0x01,
        /// <summary>支援依頼</summary>
        HelpRequest            = 0x02,
        /// <summary>戦闘報告書（Mail）</summary>
        MailReport             = 0x03,
        /// <summary>戦闘報告書（Report）</summary>
        Report                 = 0x04,
        /// <summary>フィールドボス支援依頼</summary>
        FieldBossHelpRequests  = 0x05,
        /// <summary>アライアンスギフト</summary>
        AllianceGift           = 0x06,
        /// <summary>システムギフト</summary>
        SystemGift             = 0x07,
        /// <summary>友情ポイントストーリー</summary>
        FriendshipPointStory   = 0x08,
        /// <summary>作った伝説の武器＆防具が届いた</summary>
        CraftedEquipment       = 0x09,
        /// <summary>【伝説スキル】利用可能スキルポイントあり</summary>
        AvailableSkillPoint    = 0x0a,
        /// <summary>NoticeReport</summary>
        NoticeReport           = 0x0b,
        /// <summary>ProtectedReport</summary>
        ProtectedReport        = 0x0c,
        /// <summary>AllianceBoard</summary>
        AllianceBoard          = 0x0d,
        /// <summary>VipRankReward</summary>
        VipRankReward          = 0x0e,
        /// <summary>
        /// These three continue the sequence at 0x0f to 0x11 (15 to 17), so the next free code is
        /// 0x12.
        /// </summary>
        GalleryQuestCompleted = 0x0f,
        ExpeditionReport = 0x10,
        PlayerMissionCompleted = 0x11,
    }
}
