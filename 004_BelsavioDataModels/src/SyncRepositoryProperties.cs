/*
 * Names of synced repository properties, numbered implicitly from ServerTime = 0 to ColosseumInfo
 * = 48 in declaration order. Every value comes from position, so inserting or reordering a member
 * shifts the number of every later one. User, World and CityPosition share one source line but
 * still take 1, 2 and 3.
 */
namespace Belsavio.DataModels
{
    public enum SyncRepositoryProperties
    {
        ServerTime,
        User, World, CityPosition,
        Jobs,
        Resources,
        BuildingOutlines,
        Researches,
        Soldiers,
        WoundedSoldiers,
        LightModeWoundedSoldiers,
        Valiants,
        EquipmentSuites,
        Consumables,
        UsedVipConsumables,
        Materials,
        Equipments,
        EquipmentCapacity,
        Enhancers,
        TreasureBoxes,
        Points,
        VipPoint,
        MainQuest,

        FirstSituationInfo,

        RankingEventOutlines,

        RecommendedSkuItems,

        Reinforcements,

        RallyAttacks,

        Notifications,

        Badges,

        ChatGroups,
        ChatContents,

        AnnouncementInfo,

        BlacklistUsers,

        WarEvents,

        WorldAbility,

        CityWalkerReadInfos,

        IsPortableAccountRegistered,

        PaymentInfo,

        CityBonusSneakers,

        Bookmarks,
        BookmarkCapacity,

        ReadValiantLevel,

        AcquiredLoginBonuses,

        UpdateScheduleInfo,

        FirstValiantTemplateId,

        DailyBarrierInfo,

        AllianceMissionResults,

        /// <summary>
        /// This is the last member, at 48; a new property appended after it keeps all earlier
        /// numbers unchanged.
        /// </summary>
        ColosseumInfo,
    }
}
