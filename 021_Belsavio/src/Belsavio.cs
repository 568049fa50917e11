/*
 * Collects shared enumerations for ability trees, dialog results, music, sound effects and web
 * icon textures, along with an interface exposing one lack-of-resources flag and the Tracks audio
 * constants. Every enum here has implicit values counting from 0 in declaration order, so
 * inserting or reordering members changes the numbers of all later members.
 */
namespace Belsavio
{
    public enum AbilityTreeType
    {
        Research,
        Valiant,
        Skill,
    }

    /// <summary>
    /// None comes first, so it is value 0, which is also what an unassigned result holds.
    /// </summary>
    public enum AbilityUpgradeDialogResult
    {
        None,
        UpgradeInstantly,
        Upgrade,
        PageBack,
    }

    public enum ConfirmationEquipmentCapacityDialogMenuResult
    {
        Close,
        Extend,
        Sell,
    }
    
    /// <summary>
    /// Has no access modifier, so it is internal to the assembly.
    /// SendSupportEmailAndDeleteLoginToken is a separate member of its own, not a flag combination
    /// of the two results it names.
    /// </summary>
    enum ExceptionDialogResult
    {
        None,
        DeleteLoginToken,
        SendSupportEmail,
        Logout,
        SendSupportEmailAndDeleteLoginToken,
    }

    /// <summary>
    /// ドラマジャンプがある場合、それを処理して状態を返すのに使う
    /// </summary>
    public interface IDramaTriggerRequirementResource
    {
        /// <summary>
        /// 不足しているのがリソース型のコストのみかどうか。
        /// </summary>
        bool IsOnlyResourcesAreLack { get; }
    }

    public enum MusicNames
    {
        MainTheme,
        City,
        Field,
        Field3,
        HeroSelection,
        Ranking,
        Inventory,
        Alliance,
        FieldColosseum,
        FieldWildernessBGM,
    }

    public enum SoundEffectNames
    {
        /// <summary>
        /// As the first member, Nil has value 0, which is also what an unassigned SoundEffectNames
        /// field holds.
        /// </summary>
        Nil,
        Ok,
        OkSmall,
        Cancel,
        CompleteJobInstantly,
        RequestAllianceHelp,
        Notice1,
        Notice2,
        Notice3,
        Notice4,
        Notice5,
        Notice6,
        Notice7,
        Notice8,
        Notice9,
        NoticeCommon1,
        OpenTreasureBox,
        GetItem,
        GetItemRare,
        GetItemExpired,
        SendMail,
        DeleteMail,
        ProtectMail,
        AllianceSupport,
        StartBuilding,
        FinishBuilding,
        StartDestroy,
        FinishDestroy,
        TapObject,
        StartMarch,
        Attack1,
        SpeedUpMarch,
        SendScout,
        Attack2,
        RequestFieldBossHelp,
        TeleportStart,
        TeleportEnd,
        ForceWarpOut,
        StartTraining,
        FinishTraining,
        StartCraft,
        ReportCraft,
        LevelUp1,
        StartResearch,
        FinishResearch,
        LevelUp2,
        GetSkill,
        ChangeEquip,
        SendChat,
        ChangeChat,
        UseBarrier,
        ChangeEquipmentSlot,
        Shortening,
        StartBoost,
        SellItem,
        RemoveEnhancer,
        NextWindow,
        PushCommon,
        PushMarch,
        PushPresent,
        PushBoost,
        PushFieldBoss,
        PushUniqueBoss,
        CombineStart,
        CombineEnd,
        ReportCraftGreatSuccess,
        EventReward,
        GetQuestReward,
        HeroSelection,
        Debuff,
        Buff,
        Slashing,
        MegamiEffect,
        A_SE_5007,
        A_SE_9017,
        P_SE_2019,
        P_SE_4806,
        SE_4601,
        SE_9003,
        Y_SE_012030,
        Y_SE_012031,
        GlassBreak1,
        Knock01,
        BrokenSword01,
        Coin,
        HasKey,
    }

    /// <summary>
    /// Pairs a path prefix ending in a slash with a volume for each audio kind: background music at
    /// 0.4 and sound effects at full 1.0.
    /// </summary>
    public static class Tracks
    {
        public const string BgmPath = "BGM/";
        public const float BgmVolume = 0.4f;
        public const string SePath = "SE/";
        public const float SeVolume = 1.0f;
    }

    public enum WWWIconTextureType
    {
        RankingEventIcon,
        WarEventIcon,
        WorldAbilityIcon,
    }
}
