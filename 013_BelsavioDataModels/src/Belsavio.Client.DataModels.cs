/*
 * Declares the client's data contract: service interfaces whose methods each return a Task of a
 * response model, model interfaces that expose read-only views of game objects, and enums whose
 * numeric values are fixed in code. Most service methods take a request model plus a
 * CancellationToken that defaults to an uncancelled token, so callers may omit it; a few take only
 * the token. Calls with no response model return Task<void_t>, so awaiting them only reports
 * completion or an exception. Several enums are [Flags] and define composite members. Others mix
 * explicit and implicit values, so an unnumbered member takes the previous member's value plus
 * one.
 */
using System;
using void_t = System.Null;
namespace Belsavio.DataModels
{
#region Interfaces
    /// <summary>
    /// Ranking calls: each takes its own request model and returns a matching response model, one
    /// request/response pair per method.
    /// </summary>
    public interface IRankingApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.GetRankingOutlinesResponse> GetRankingOutlinesAsync(Belsavio.DataModels.GetRankingOutlinesRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetRankingDetailResponse> GetRankingDetailAsync(Belsavio.DataModels.GetRankingDetailRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetUserAchievementsResponse> GetUserAchievementsAsync(Belsavio.DataModels.GetUserAchievementsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetAllianceAchievementsResponse> GetAllianceAchievementsAsync(Belsavio.DataModels.GetAllianceAchievementsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    public interface IRankingEventApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.GetRankingEventDetailResponse> GetRankingEventDetailAsync(Belsavio.DataModels.GetRankingEventDetailRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.ReadRankingEventProgressResponse> ReadRankingEventProgressAsync(Belsavio.DataModels.ReadRankingEventProgressRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        /// <summary>
        /// This call and the next take no request model, only the optional token, so the request
        /// carries no caller data.
        /// </summary>
        System.Threading.Tasks.Task<Belsavio.DataModels.UpdateRankingEventsResponse> UpdateRankingEventsAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetRankingEventOutlinesResponse> GetRankingEventOutlinesAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetRankingEventPlanResponse> GetRankingEventPlanAsync(Belsavio.DataModels.GetRankingEventPlanRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Read-only view of one ranking event: its outline, the point conditions, the caller's own
    /// rank and the top ranks. TopRanks is typed as IEnumerable, so a caller that needs a count or
    /// index access should materialise it first.
    /// </summary>
    public interface IRankingEventDetail
    {
        Belsavio.DataModels.RankingEventOutline Outline { get; }
        Belsavio.DataModels.PointAcquisitionCondition[] Conditions { get; }
        // Operators
        Belsavio.DataModels.RankingEventInfo GetAvailableEventInfo();
        // Properties
        Belsavio.DataModels.IRanking MyRank { get; }
        System.Collections.Generic.IEnumerable<Belsavio.DataModels.IRanking> TopRanks { get; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// ReleaseDate is nullable, so an implementer may have no release date at all; check HasValue
    /// before comparing it with a time.
    /// </summary>
    public interface IReleasable
    {
        System.Nullable<System.DateTimeOffset>  ReleaseDate { get; }
        int Id { get; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Report and mail calls. Protect, Delete and SendMail return Task&lt;void_t&gt; because they
    /// have no response model; their result is only success or a thrown exception.
    /// </summary>
    public interface IReportApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.GetReportOutlinesResponse> GetReportOutlinesAsync(Belsavio.DataModels.GetReportOutlinesRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetReportsResponse> GetReportsAsync(Belsavio.DataModels.GetReportsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetSharedReportResponse> GetSharedReportAsync(Belsavio.DataModels.GetSharedReportRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.ReadReportsResponse> ReadReportsAsync(Belsavio.DataModels.ReadReportsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<void_t> ProtectReportsAsync(Belsavio.DataModels.ProtectReportsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<void_t> DeleteReportsAsync(Belsavio.DataModels.DeleteReportsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<void_t> SendMailAsync(Belsavio.DataModels.SendMailRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetBattleReportDetailResponse> GetBattleReportDetailAsync(Belsavio.DataModels.GetBattleReportDetailRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetBattleReportStandbySoldierDetailResponse> GetBattleReportStandbySoldierDetailAsync(Belsavio.DataModels.GetBattleReportStandbySoldierDetailRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.TranslateMailResponse> TranslateMailAsync(Belsavio.DataModels.TranslateMailRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Mail view: one sender outline, an array of receiver outlines and a language code string
    /// alongside the report id.
    /// </summary>
    public interface IReportMail
    {
        // Properties
        Belsavio.DataModels.ReportId ReportId { get; }
        Belsavio.DataModels.UserOutline SendUserOutline { get; }
        Belsavio.DataModels.UserOutline[] ReceiveUserOutlines { get; }
        Belsavio.DataModels.AllianceOutline AllianceOutline { get; }
        string  LanguageCode { get; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Adds to IAbilityLearner a required repository and a GetBuilding operation that returns the
    /// building outline tied to the learner.
    /// </summary>
    public interface IResearchAbilityLearner : Belsavio.DataModels.IAbilityLearner
    {
        // Properties
        Belsavio.DataModels.RequiredRepository RequiredRepository { get; }
        // Operators
        Belsavio.DataModels.BuildingOutline GetBuilding();
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Single-call service: an upgrade request in, an upgrade response out.
    /// </summary>
    public interface IResearchApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.UpgradeResearchResponse> UpgradeResearchAsync(Belsavio.DataModels.UpgradeResearchRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Serial code calls: one reads a campaign's details, the other submits a code; each has its
    /// own request and response pair.
    /// </summary>
    public interface ISerialCodeApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.GetSerialCodeCampaignDetailResponse> GetSerialCodeCampaignDetailAsync(Belsavio.DataModels.GetSerialCodeCampaignDetailRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.SendSerialCodeResponse> SendSerialCodeAsync(Belsavio.DataModels.SendSerialCodeRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Three independent settable flags. Nothing in the interface makes them exclusive, so an
    /// object can carry more than one at once; code that reads them must decide how to handle such
    /// a mix.
    /// </summary>
    public interface IServerSyncObject
    {
        bool IsAddedOnServer { get; set; }
        bool IsRemovedOnServer { get; set; }
        bool IsUpdatedOnServer { get; set; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Single-call shop service for buying an item.
    /// </summary>
    public interface IShopApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.BuyShopItemResponse> BuyShopItemAsync(Belsavio.DataModels.BuyShopItemRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// ForSale is a plain flag, while ForSaleBy, GetBuyAbility and GetPrice are asked per
    /// ParameterCode, so an item's availability and price can differ by code. GetPrice returns a
    /// nullable long, so a code can have no price; test for null before doing arithmetic on it.
    /// </summary>
    public interface IShopItem
    {
        bool ForSale { get; }
        // Operators
        bool ForSaleBy(Belsavio.DataModels.ParameterCode code);
        Belsavio.DataModels.BuyAbility GetBuyAbility(Belsavio.DataModels.ParameterCode code);
        int RequiredAllianceLevel { get; }
        System.Nullable<long>  GetPrice(Belsavio.DataModels.ParameterCode code);
        string  Name { get; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Request-side flag that lets a request ask for its progress indicator to be suppressed.
    /// </summary>
    public interface IShowingIndicatorRequest
    {
        bool IsSuppressIndicator { get; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Social account calls: existence check, lookup of another association, registration and
    /// login, each with its own request and response pair.
    /// </summary>
    public interface ISocialAccountApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.GetSocialAccountExistsResponse> GetSocialAccountExistsAsync(Belsavio.DataModels.GetSocialAccountExistsRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetSocialAccountOtherAssociationResponse> GetSocialAccountOtherAssociationAsync(Belsavio.DataModels.GetSocialAccountOtherAssociationRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.RegisterSocialAccountResponse> RegisterSocialAccountAsync(Belsavio.DataModels.RegisterSocialAccountRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.LoginSocialAccountResponse> LoginSocialAccountAsync(Belsavio.DataModels.LoginSocialAccountRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Soldier calls, including two separate go-back calls: one for reinforcements and one for
    /// crystal castle reinforcements.
    /// </summary>
    public interface ISoldierApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.CreateSoldierResponse> CreateSoldierAsync(Belsavio.DataModels.CreateSoldierRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.DeleteSoldierResponse> DeleteSoldierAsync(Belsavio.DataModels.DeleteSoldierRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.HealSoldierResponse> HealSoldierAsync(Belsavio.DataModels.HealSoldierRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GoBackReinforcementResponse> GoBackReinforcementAsync(Belsavio.DataModels.GoBackReinforcementRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GoBackCrystalCastleReinforcementResponse> GoBackCrystalCastleReinforcementAsync(Belsavio.DataModels.GoBackCrystalCastleReinforcementRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Stack of countable items. Quantity is settable, but AvailableQuantity is get-only, so it is
    /// read from the implementer and cannot be assigned through this interface. IIdentifiable comes
    /// from the inventory library.
    /// </summary>
    public interface  IStackable : WelneLio.Inventories.IIdentifiable
    {
        int MasterId { get; set; }
        long Quantity { get; set; }
        long AvailableQuantity { get; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Self-referencing constraint: T must itself be an IStackable&lt;T&gt;, so Create returns the
    /// concrete stack type rather than the base interface, and callers get a typed stack for the
    /// given quantity without casting.
    /// </summary>
    public interface  IStackable<T> : Belsavio.DataModels.IStackable, WelneLio.Inventories.IIdentifiable where T : Belsavio.DataModels.IStackable<T>
    {
        T Create(long quantity);
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Startup calls. GetLoginDataAsync and AcceptUserPolicyAsync take no request model;
    /// AcceptUserPolicyAsync also has no response model and returns Task&lt;void_t&gt;.
    /// </summary>
    public interface IStartupApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.GetServerUrlResponse> GetServerUrlAsync(Belsavio.DataModels.GetServerUrlRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetGameSettingResponse> GetGameSettingAsync(Belsavio.DataModels.GetGameSettingRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.LoginResponse> LoginAsync(Belsavio.DataModels.LoginRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetLoginDataResponse> GetLoginDataAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetUserPolicyResponse> GetUserPolicyAsync(Belsavio.DataModels.GetUserPolicyRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<void_t> AcceptUserPolicyAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.RegisterUserResponse> RegisterUserAsync(Belsavio.DataModels.RegisterUserRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.InitializeHeroResponse> InitializeHeroAsync(Belsavio.DataModels.InitializeHeroRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Time-attack event calls: read the event, or summon its field boss.
    /// </summary>
    public interface ITimeAttackEventApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.GetTimeAttackEventResponse> GetTimeAttackEventAsync(Belsavio.DataModels.GetTimeAttackEventRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.SummonTimeAttackFieldBossResponse> SummonTimeAttackFieldBossAsync(Belsavio.DataModels.SummonTimeAttackFieldBossRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Changing a troops skin returns Task&lt;void_t&gt;; listing the available skins needs no
    /// request model.
    /// </summary>
    public interface ITroopsApi
    {
        System.Threading.Tasks.Task<void_t> ChangeTroopsSkinAsync(Belsavio.DataModels.ChangeTroopsSkinRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetAvailableTroopsSkinsResponse> GetAvailableTroopsSkinsAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Update calls: PollAsync takes a request, SynchronizeAsync and SynchronizeTimeAsync take only
    /// the token, and SynchronizeStatusAsync takes a status request.
    /// </summary>
    public interface IUpdateApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.PollResponse> PollAsync(Belsavio.DataModels.PollRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.SynchronizeResponse> SynchronizeAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.SynchronizeTimeResponse> SynchronizeTimeAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.SynchronizeStatusResponse> SynchronizeStatusAsync(Belsavio.DataModels.SynchronizeStatusRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// User view. HasAlliance is exposed next to AllianceSummary and AllianceMembership, so callers
    /// can test membership without inspecting those objects. AssignmentImageId is nullable and may
    /// be absent. PresentWorldId and HomeWorldId are separate values and need not be equal.
    /// </summary>
    public interface IUser
    {
        // Properties
        int Id { get; }
        int ImageId { get; }
        string  Name { get; }
        Belsavio.DataModels.AllianceSummary AllianceSummary { get; }
        Belsavio.DataModels.AllianceMembership AllianceMembership { get; }
        bool HasAlliance { get; }
        System.Nullable<int>  AssignmentImageId { get; }
        bool IsAnyUser { get; }
        Belsavio.DataModels.UserRelationship Relationship { get; }
        int PresentWorldId { get; }
        int HomeWorldId { get; }
        bool IsNpc { get; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Valiant view. GetSlots has two overloads: one filtered by a BodyPart value and one with no
    /// filter.
    /// </summary>
    public interface IValiant
    {
        // Properties
        int Id { get; }
        Belsavio.DataModels.ValiantMaster Master { get; }
        int MasterId { get; }
        Belsavio.DataModels.IValiantTemplate Template { get; }
        Belsavio.DataModels.SoldierType SoldierType { get; }
        int ImageId { get; }
        string  Name { get; }
        int Level { get; }
        // Operators
        System.Collections.Generic.IEnumerable<Belsavio.DataModels.EquipmentSlot> GetSlots(Belsavio.DataModels.BodyPart parts);
        System.Collections.Generic.IEnumerable<Belsavio.DataModels.EquipmentSlot> GetSlots();
        Belsavio.DataModels.UserRelationship UserRelationship { get; }
        Belsavio.DataModels.ValiantInfo Info { get; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Ability learner bound to one valiant, exposed through the inventory library's
    /// change-notifying item wrapper rather than as a bare Valiant.
    /// </summary>
    public interface IValiantAbilityLearner : Belsavio.DataModels.IAbilityLearner
    {
        // Properties
        WelneLio.Inventories.INotifyItemChangedItem<Belsavio.DataModels.Valiant> Valiant { get; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Internal, so only code in this assembly can implement or consume it. The three Required
    /// members are nullable or string conditions that go with a set of indexed ability values for
    /// one template id.
    /// </summary>
    internal interface IValiantCoreAbilitySource
    {
        int ValiantTemplateId { get; }
        System.Collections.Generic.IEnumerable<Belsavio.DataModels.AbilityIndexedValue> Abilities { get; }
        string  RequiredCondition { get; }
        System.Nullable<int>  RequiredTemplateGrade { get; }
        System.Nullable<int>  RequiredFriendshipPointLevelLevel { get; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Pairs the template master with the skin template for one valiant.
    /// </summary>
    public interface IValiantDependency
    {
        Belsavio.DataModels.ValiantTemplateMaster TemplateMaster { get; }
        Belsavio.DataModels.ValiantSkinTemplate SkinTemplate { get; }
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Template data shared by valiants: default name, image and march animation ids, description
    /// and voice master.
    /// </summary>
    public interface IValiantTemplate
    {
        string  DefaultName { get; }
        int ImageId { get; }
        int MarchAnimationId { get; }
        string  Description { get; }
        Belsavio.DataModels.ValiantTemplateVoiceMaster VoiceMaster { get; }
    }
}
namespace Belsavio.DataModels
{
    public interface IWarEventApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.UpdateWarEventResponse> UpdateWarEventAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// World calls: listing worlds needs no request model, while the transmigrate world lookup
    /// takes one.
    /// </summary>
    public interface IWorldApi
    {
        System.Threading.Tasks.Task<Belsavio.DataModels.GetWorldsResponse> GetWorldsAsync(System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
        System.Threading.Tasks.Task<Belsavio.DataModels.GetTransmigrateWorldResponse> GetTransmigrateWorldAsync(Belsavio.DataModels.GetTransmigrateWorldRequest arg, System.Threading.CancellationToken ct = default(System.Threading.CancellationToken));
    }
}
#endregion
#region Enums
namespace Belsavio.DataModels
{
    /// <summary>
    /// Numbering starts at 1, so default(ImportCollaborationMasterType), which is 0, matches no
    /// named member.
    /// </summary>
    public enum ImportCollaborationMasterType
    {
        Awarding = 1,
        Receiving = 2,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Value 4 is skipped: UniqueBoss through LightMode are 1 to 3, and Universe jumps to 5. An
    /// enum field defaulting to 0 matches no named member.
    /// </summary>
    public enum ImportWarEventMasterType
    {
        UniqueBoss = 1,
        CrystalCastleDomination = 2,
        LightMode = 3,
        Universe = 5,
        DriftingFieldBoss = 6,
    }
}
namespace Belsavio.DataModels
{
    public enum InstanceAbilityCandidateType
    {
        InstanceAbilityRedrawCandidate = 1,
        InstanceAbilityAdditionalRedrawCandidate = 2,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Unlike most enums here this starts at 0, so an unset field reads as Consumable.
    /// </summary>
    public enum ItemMasterType
    {
        Consumable = 0,
        Enhancer = 1,
        Equipment = 2,
        Material = 3,
        TreasureBox = 4,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Contiguous 0 to 13, so a zero-initialised sort setting means Id.
    /// </summary>
    public enum ItemSortType
    {
        Id = 0,
        Grade = 1,
        Rarity = 2,
        GetOrder = 3,
        Level = 4,
        NumberOfPossesion = 5,
        Recommend = 6,
        ReceiveTimeFirst = 7,
        FlazeTypeFirst = 8,
        Normal = 9,
        RarityFirst = 10,
        Category = 11,
        EquipmentTypeFirst = 12,
        Slot = 13,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Explicit values skip 5 and 9. The two unnumbered members continue from PlatformInfo = 10, so
    /// RemoteShop is 11 and VIPActivation is 12; inserting a member above them would renumber both.
    /// </summary>
    public enum ItemUseOptionType
    {
        None = 1,
        Position = 2,
        UserRename = 3,
        Job = 4,
        RemoveEnhancer = 6,
        Valiant = 7,
        ValiantMetamorphose = 8,
        PlatformInfo = 10,
        RemoteShop,
        VIPActivation,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Two names share 0. Enum.ToString on the value 0 may return either name, so code should not
    /// rely on the string it gets back.
    /// </summary>
    public enum ItemUseType
    {
        None = 0,
        ChargeCoin = 1,
        Loyalty = 2,
        // The use with no currency (the item held), as the item helpers name None.
        ThroughCoin = None,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Impossible is 0, so an unset cancel type reads as not cancellable.
    /// </summary>
    public enum JobCancelType
    {
        Impossible = 0,
        RequiredItem = 1,
    }
}
namespace Belsavio.DataModels
{
    public enum JobMarchStatusType
    {
        Moving = 0,
        Staying = 1,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// ShortenWithPoint follows None = 3 and so is 4.
    /// </summary>
    public enum JobShorteningAbility
    {
        CompleteInstantly = 0,
        RequestAllianceHelp = 1,
        UseConsumable = 2,
        None = 3,
        ShortenWithPoint,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Value 3 is unused. The sixteen unnumbered members run from DragonPoint = 18 up to
    /// TransportMessageCarriageHero = 33, so inserting or reordering any of them shifts every later
    /// value.
    /// </summary>
    public enum JobType
    {
        March = 1,
        Collection = 2,
        Building = 4,
        SoldierCreation = 5,
        Research = 6,
        CreateEquipment = 7,
        Boost = 8,
        Healing = 9,
        Postwar = 10,
        CrystalCastleProtection = 11,
        Captured = 12,
        Capturing = 13,
        UpgradeEquipment = 14,
        RallyPreparation = 15,
        Expedition = 16,
        ExpeditionPreparation = 17,
        DragonPoint,
        RallyMarch,
        SoldierTransfork,
        WisewomanFuture,
        WisewomanSkill,
        WisewomanStatus,
        CollectPlayerMissionReward,
        EmptyLandProgress,
        Combat,
        Construction,
        Application,
        MonsterSubjugation,
        ConstructBattleObject,
        AutoCombat,
        CrystalCastleOpenStone,
        TransportMessageCarriageHero,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Flags enum with one failure bit. A result is None when no bit is set, so test with HasFlag
    /// or a mask rather than equality once more bits are added.
    /// </summary>
    [System.Flags]
    public enum LeaveAllianceValidationResultType
    {
        None = 0,
        NotReceivedAllianceGift = 1,
    }
}
namespace Belsavio.DataModels
{
    public enum LoadingTipsMasterType
    {
        DramaActor = 1,
        Image = 2,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Value 5 is unused. The unnumbered members follow StampsLimited = 8, so AnniversaryDaily is
    /// 9, AnniversaryHolder 10 and AnniversaryWeekly 11.
    /// </summary>
    public enum LoginBonusMasterType
    {
        FirstTimeDaily = 1,
        NormalDaily = 2,
        Limited = 3,
        OnlyOnceLimited = 4,
        OnlyOnceAfterLastAccess = 6,
        Collaboration = 7,
        StampsLimited = 8,
        AnniversaryDaily,
        AnniversaryHolder,
        AnniversaryWeekly,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// AttackObjectToPlayer continues from AttackFieldBossDummy = 3 and becomes 4, and the rest
    /// follow: Battle 5, SiegeInterruption 6, SiegeOccupy 7, NoBattle 8.
    /// </summary>
    public enum MarchArrivalResultType
    {
        AttackCity = 1,
        AttackFieldBoss = 2,
        AttackFieldBossDummy = 3,
        AttackObjectToPlayer,
        Battle,
        SiegeInterruption,
        SiegeOccupy,
        NoBattle,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Declaration order is not value order: Lowest is 5 although it appears after Unlimited = 4.
    /// Solid, Dash and NoDisplay then take 6, 7 and 8.
    /// </summary>
    public enum MarchLineType
    {
        Undefined = 0,
        Low = 1,
        Middle = 2,
        High = 3,
        Unlimited = 4,
        Lowest = 5,
        Solid,
        Dash,
        NoDisplay,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Any = 3 is CrystalCastle (1) | PlayerEmpire (2), so Any.HasFlag(CrystalCastle) is true.
    /// HasFlag(None) is true for every value because None is 0.
    /// </summary>
    [System.Flags]
    public enum MarchTargetType
    {
        None = 0,
        CrystalCastle = 1,
        PlayerEmpire = 2,
        Any = 3,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Explicit values run 0 to 8; Explore then takes 9 and the sequence ends with DontAttack = 15.
    /// </summary>
    public enum MarchType
    {
        Go = 0,
        GoFieldBoss = 1,
        GoBack = 2,
        Reinforcement = 3,
        Scout = 4,
        Collection = 5,
        Transport = 6,
        RallyMarshal = 7,
        RallyAttack = 8,
        Explore,
        Barrier,
        CessationMarch,
        DestroyCatapult,
        BasicAttack,
        HighestAttack,
        DontAttack,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Numbering differs from QuestCompletionType even where the names match: UpgradeResearch is 2
    /// here and 3 there, so values cannot be carried between the two enums by number.
    /// </summary>
    public enum MissionCompletionType
    {
        BuildingGradeUp = 1,
        UpgradeResearch = 2,
        CreateSoldier = 3,
        DefeatFieldBoss = 4,
        Collection = 5,
        CraftEquipment = 6,
        AllianceHelp = 7,
        UseConsumable = 8,
        LootedResource = 9,
        BuildingPower = 10,
        ResearchPower = 11,
        Expedition = 12,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Inactive is 0, so a default-initialised value reads as inactive.
    /// </summary>
    public enum NodeActivity
    {
        Inactive = 0,
        NewlyActive = 1,
        Active = 2,
    }
}
namespace Belsavio.DataModels
{
    public enum NotificationPositionType
    {
        Bottom = 0,
        Top = 1,
    }
}
namespace Belsavio.DataModels
{
    public enum NotificationSoundType
    {
        None = 0,
        Common = 1,
        Alert = 2,
        AllianceHelp = 3,
        BossHelp = 4,
        BoostCompleted = 5,
        QuestCompleted = 6,
        MarchArrivalResultAttackCity = 7,
        AcquiredReward = 8,
        DeleteBuildingCompleted = 9,
        CreateBuildingCompleted = 10,
        CreateSoldierCompleted = 11,
        Scout = 12,
        MarchCompleted = 13,
        UpgradeResearchCompleted = 14,
        CraftCompleted = 15,
        March = 16,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// The unnumbered members follow AllianceGift = 6: GameNotification 7, Introduction 8, Raw 9.
    /// </summary>
    public enum NotificationType
    {
        Information = 0,
        Alert = 1,
        MemorialTitle = 2,
        WorldNews = 3,
        ImportantWorldNews = 4,
        Emphasis = 5,
        AllianceGift = 6,
        GameNotification,
        Introduction,
        Raw,
    }
}
namespace Belsavio.DataModels
{
    public enum NpcEmpireType
    {
        DeactivateBarrier = 0,
        DeactivateBarrierRallyDefense = 1,
        ActivateBarrier = 2,
        ActivateShieldRallyDefense = 3,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Values 0 to 5 and 7 to 8 match MarchType's names and numbers, but Transport is 52 here
    /// against 6 in MarchType, and 6 is unused here. Church then continues from RallyAttack = 8 as
    /// 9, ending with Rally = 20, so a numeric cast from MarchType yields a different or unnamed
    /// member for Transport.
    /// </summary>
    public enum OperationType
    {
        Go = 0,
        GoFieldBoss = 1,
        GoBack = 2,
        Reinforcement = 3,
        Scout = 4,
        Collection = 5,
        OnCollection = 50,
        OnReinforcement = 51,
        Transport = 52,
        RallyMarshal = 7,
        RallyPreparation = 53,
        RallyAttack = 8,
        Church,
        Crafting,
        EquipmentEnhance,
        Expedition,
        FastCrafting,
        MissingUnion,
        MobileFortress,
        Resource,
        Union,
        SrpcParameterGain,
        CollectAbilityItem,
        Rally,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Values 3, 6 and 7 are unused. AreaTeleportConsumable continues from
    /// JobExpeditionPreparationForceFinish = 17 as 18, and the unnumbered members run to VipBurger
    /// = 32 in declaration order.
    /// </summary>
    public enum OtherConsumableIndex
    {
        Teleporter = 0,
        RandomTeleporter = 1,
        BeginnersTeleporter = 2,
        MarchCancel = 4,
        UserRenaming = 5,
        ValiantMetamorphosing = 8,
        EnhancerRemover = 9,
        SecondaryAreaTeleporter = 10,
        PrimaryAreaTeleporter = 11,
        ColosseumTeleporter = 12,
        ValiantSkillReset = 13,
        AllianceTeleporter = 14,
        RallyMarchCancel = 15,
        TransmigrateTeleporter = 16,
        JobExpeditionPreparationForceFinish = 17,
        AreaTeleportConsumable,
        ChangeVipBoostEnhanceType,
        ColosseumTeleportConsumable,
        Flight,
        HeroSkillReset,
        PurchaseExtensionTicket,
        RandomTeleportConsumable,
        RemoveCard,
        RenameCharaAvatarConsumable,
        RenamePlayerNameConsumable,
        RetireConsumable,
        RetireConsumableForJapan,
        SingleUseTeleportConsumable,
        TeleportConsumable,
        VipBurger,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Explicit values are listed out of numeric order, so declaration order tells nothing about
    /// the numbers; read each member's value rather than its position.
    /// </summary>
    public enum ParameterType
    {
        None = 0,
        Increment = 7,
        Value = 3,
        Point = 6,
        Gain = 2,
        Grade = 1,
        SpecialBoost,
        Usually,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Flags: each usage is its own bit, so Value | Gain | Current is 7 and marks all three usages
    /// at once.
    /// </summary>
    [System.Flags]
    public enum ParameterUsage
    {
        Value = 1,
        Gain = 2,
        Current = 4,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Values 3 and 9 are unused, so these numbers are not contiguous positions.
    /// </summary>
    public enum PartyGainIndex
    {
        Critical = 1,
        ComboBonus = 2,
        Attack = 4,
        Defense = 5,
        MarchSpeed = 6,
        Payload = 7,
        CollectionSpeed = 8,
        BattlePayload = 10,
        ChargeCoinCollectionSpeed = 11,
        DefenseSoldierDefense = 12,
    }
}
namespace Belsavio.DataModels
{
    public enum PartyGradeIndex
    {
        AdditionalBossAttackCount = 0,
    }
}
namespace Belsavio.DataModels
{
    public enum PartyPointIndex
    {
        Exp = 0,
        FriendshipPoint = 1,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Starts at 2; 0 and 1 have no name.
    /// </summary>
    public enum PartyValueIndex
    {
        ValiantAttack = 2,
        ValiantDefense = 3,
        ValiantMarchSpeed = 4,
        ValiantPayload = 5,
        BossAttack = 6,
        EnergyCost = 7,
        BossReward = 8,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Day follows Weekly = 2 and so is 3.
    /// </summary>
    public enum PeriodType
    {
        Total = 1,
        Weekly = 2,
        Day,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Equipment follows Other = 4 and so is 5.
    /// </summary>
    public enum PointShopCategoryType
    {
        Limited = 1,
        Consumable = 2,
        Material = 3,
        Other = 4,
        Equipment,
    }
}
namespace Belsavio.DataModels
{
    public enum PurchaseType
    {
        Ios = 1,
        Android = 2,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Starts at 4 with gaps at 6, 7 and 9; the numbers are fixed codes, not array positions.
    /// </summary>
    public enum PushNotificationCategoryType
    {
        Boost = 4,
        Mail = 5,
        CityBonusSneaker = 8,
        Building = 10,
        SoldierCreation = 11,
        Craft = 12,
        Collect = 13,
        Scout = 14,
        AttackToPlayer = 15,
        RallyAttackToPlayer = 16,
        RallyAttackToAllianceMembers = 17,
        Reinforcement = 18,
        RallyAttackPromotion = 19,
        RankingEvent = 20,
        Administration = 21,
        AllianceBoost = 22,
        Expedition = 23,
        ReadyExpedition = 24,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// AnyTime is 0, so an unset mode leaves notifications enabled at all times rather than Off.
    /// </summary>
    public enum PushNotificationEnabledMode
    {
        AnyTime = 0,
        DayTime = 1,
        Off = 2,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Flags with Hidden = 0. AvailableQuantity | Quantity is 3 and asks for both counts; Hidden is
    /// the absence of both bits, so it cannot be tested with HasFlag.
    /// </summary>
    [System.Flags]
    public enum QuantityDisplayMode
    {
        Hidden = 0,
        AvailableQuantity = 1,
        Quantity = 2,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Contiguous from 1 to 30; its numbers do not line up with MissionCompletionType, where the
    /// same name can carry a different value.
    /// </summary>
    public enum QuestCompletionType
    {
        BuildingGradeUp = 1,
        JoinAlliance = 2,
        UpgradeResearch = 3,
        UpgradeHero = 4,
        Equipment = 5,
        Enhancer = 6,
        CreateSoldier = 7,
        AttackFieldBoss = 8,
        Scout = 9,
        AttackEmpire = 10,
        Collection = 11,
        UpgradeValiantSkill = 12,
        UseConsumable = 13,
        CraftEquipment = 14,
        ReadFirstSituation = 15,
        ReadValiantFriendshipPointStory = 16,
        Power = 17,
        RegisterPortableAccount = 18,
        SoldierKillsAchievementByAttack = 19,
        FieldBossKillsAchievement = 20,
        SoldierKillsAchievementByDefense = 21,
        AssortGalleryItem = 22,
        AssortMultipleGalleryItem = 23,
        AttackMultipleFieldBoss = 24,
        VictoryMultipleFieldBoss = 25,
        SoldierKillsAchievementByAttackAtLightMode = 26,
        SoldierKillsAchievementByDefenseAtLightMode = 27,
        DepartExpeditionDestination = 28,
        DepartExpeditionAreaGroup = 29,
        CompleteExpeditionAbility = 30,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Others uses -1 so it stays clear of any QuestType value. Gallery is 7, the same number as
    /// QuestType.Gallery.
    /// </summary>
    public enum QuestFilterType
    {
        Others = -1,
        Gallery = 7,
    }
}
namespace Belsavio.DataModels
{
    public enum QuestType
    {
        Soldier = 0,
        Building = 1,
        Misc = 2,
        FieldBoss = 3,
        Craft = 4,
        Research = 5,
        March = 6,
        Gallery = 7,
        Chapter = 8,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// No member is 0, so a zero-initialised record type matches neither named kind.
    /// </summary>
    public enum RankingEventRankRecordType
    {
        Point = 1,
        TimeAttack = 2,
    }
}
namespace Belsavio.DataModels
{
    public enum RankingEventStartType
    {
        Immediate = 0,
        Manual = 1,
    }
}
namespace Belsavio.DataModels
{
    public enum RankingEventType
    {
        TimeAttackFieldBoss = 1,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// ValiantBattlePower follows AllianceMember = 3 and so is 4.
    /// </summary>
    public enum RankingTarget
    {
        User = 1,
        Alliance = 2,
        AllianceMember = 3,
        ValiantBattlePower,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// FieldBoss follows Alliance = 2 and so is 3.
    /// </summary>
    public enum RankingType
    {
        User = 1,
        Alliance = 2,
        FieldBoss,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Flags: Coin | Material is 3 and reports both shortages; None (0) means nothing is lacking.
    /// </summary>
    [System.Flags]
    public enum RedrawInstanceAbilityLack
    {
        None = 0,
        Coin = 1,
        Material = 2,
    }
}
namespace Belsavio.DataModels
{
    public enum ReinforcementType
    {
        Received = 1,
        Sent = 2,
        Guard = 3,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Contiguous from 1 to 14; 0 has no name, so an unset report type matches no member.
    /// </summary>
    public enum ReportType
    {
        Outline = 1,
        Collection = 2,
        Scout = 3,
        Battle = 4,
        FieldBoss = 5,
        Mail = 6,
        RankingEvent = 7,
        InvitationMail = 8,
        OpponentValiantSealed = 9,
        OwnValiantSealed = 10,
        General = 11,
        Expedition = 12,
        ScoutNpc = 13,
        AttackNpcRankingReward = 14,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Report is 0 and is the default box for a zero-initialised value.
    /// </summary>
    public enum ReportboxType
    {
        Report = 0,
        ReceivedMail = 1,
        SentMail = 2,
        Notice = 3,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Enough is 0, so a default value reports sufficiency unless explicitly set otherwise.
    /// </summary>
    public enum RequirementSufficiency
    {
        Enough = 0,
        Lack = 1,
        Buyable = 2,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// The four unnumbered members follow High = 4: W480H800 5, W1080H1920 6, Max 7, Medium 8. Max
    /// is therefore not the largest member.
    /// </summary>
    public enum ResolutionType
    {
        Undefined = 0,
        Lowest = 1,
        Low = 2,
        Middle = 3,
        High = 4,
        W480H800,
        W1080H1920,
        Max,
        Medium,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Flags. OtherThanCoin = 15 is Wood | Stone | Ore | Food (1 + 2 + 4 + 8), which excludes Coin
    /// = 16. Any is 0, so x.HasFlag(Any) is true for every x; to match "any resource", compare
    /// against Any rather than calling HasFlag.
    /// </summary>
    [System.Flags]
    public enum ResourceType
    {
        Any = 0,
        Wood = 1,
        Stone = 2,
        Ore = 4,
        Food = 8,
        Coin = 16,
        OtherThanCoin = 15,
    }
}
namespace Belsavio.DataModels
{
    public enum RewardAcquisitionType
    {
        OrdinalyFieldBossDrop = 1,
        UniqueFieldBossDrop = 2,
        SummonedFieldBossDrop = 3,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Explicit values run 1 to 16; the twenty-three unnumbered members continue from
    /// FriendshipGradeCapIncreaser = 17 to Auto = 39, so an insertion in that run shifts all later
    /// values.
    /// </summary>
    public enum RewardPlanType
    {
        Consumable = 1,
        Resource = 2,
        Exp = 3,
        Equipment = 4,
        Material = 5,
        Enhancer = 6,
        TreasureBox = 7,
        AllianceGift = 8,
        UserIcon = 9,
        FriendshipPoint = 10,
        ValiantUnlock = 11,
        StoryUnlock = 12,
        FriendshipGrade = 13,
        ValiantSkinUnlock = 14,
        TroopsSkinUnlock = 15,
        ValiantCoreAbilityUnlock = 16,
        FriendshipGradeCapIncreaser,
        MasterMergedEquipment,
        MasterSimpleEquipment,
        MergedEquipment,
        SimpleEquipment,
        ItemShop,
        ValiantFragment,
        Buff,
        CreateLimitedPart,
        Invalid,
        ItemBox,
        Money,
        Item,
        Equip,
        Sombra,
        Summon,
        Character,
        Special,
        NpcIcon,
        RarePickupM,
        Jukebox,
        CostumeParts,
        Auto,
    }
}
namespace Belsavio.DataModels
{
    public enum SalesPeriodType
    {
        Eternity = 1,
        Limited = 2,
        Stronghold = 3,
        AfterLastAccess = 4,
        WorldAge = 5,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Flags with one bit per scout detail, 1 through 128; a result holding every ability is 255.
    /// </summary>
    [System.Flags]
    public enum ScoutAbility
    {
        Resource = 1,
        SoldierQuantity = 2,
        SoldierDetail = 4,
        Valiant = 8,
        Reinforcement = 16,
        ReinforcementUser = 32,
        Building = 64,
        Boost = 128,
    }
}
namespace Belsavio.DataModels
{
    public enum SellingType
    {
        Permanent = 0,
        BuyAndUseOnly = 1,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Json is 0, so an unset mode selects JSON.
    /// </summary>
    public enum SerializationMode
    {
        Json = 0,
        Binary = 1,
    }
}
namespace Belsavio.DataModels
{
    public enum ShutterType
    {
        Fade = 0,
        Wipe = 1,
        Blink = 2,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Values are explicit and listed out of numeric order, with 8, 10, 19 and 28 unused; add new
    /// members with an explicit unused number.
    /// </summary>
    public enum SmallMasterType
    {
        CrystalCastle = 12,
        Alliance = 5,
        Language = 1,
        Cell = 2,
        AbilityDisplay = 3,
        Boost = 4,
        ConsumableValue = 6,
        Vip = 7,
        Operation = 9,
        Blacklist = 11,
        EquipmentDisplayGrade = 13,
        AbilityGroupDisplay = 14,
        BoostCategory = 15,
        LoadingTips = 16,
        CityWalkerOptions = 17,
        StaticGameSettings = 18,
        EquipmentSuiteSettings = 20,
        AllianceMissionSettings = 21,
        BaseAbility = 22,
        TroopsSuiteSettings = 23,
        EnhancerSlotSettings = 24,
        ConstantPotisions = 25,
        ValiantStatusDisplay = 26,
        Expedition = 27,
        SkuItemExchangeIgnoreItems = 29,
    }
}
namespace Belsavio.DataModels
{
    public enum SmithyInfoType
    {
        Craft = 1,
        InstanceAbilityRedraw = 2,
    }
}
namespace Belsavio.DataModels
{
    public enum SocialType
    {
        Facebook = 1,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Flags. Offense = 15 is Infantry | Ranged | Cavalry | Siege, so Offense.HasFlag(Cavalry) is
    /// true while Offense.HasFlag(Defense) is false, since Defense is 16. Any is 0 and matches
    /// every value under HasFlag.
    /// </summary>
    [System.Flags]
    public enum SoldierType
    {
        Any = 0,
        Infantry = 1,
        Ranged = 2,
        Cavalry = 4,
        Siege = 8,
        Defense = 16,
        Offense = 15,
        DefenseForceAoE = 32,
        Valiant = 64,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Values 3 and 4 are unused.
    /// </summary>
    public enum SpecialBoostType
    {
        Barrier = 0,
        PreventScout = 1,
        NoWar = 2,
        AppendLimitedFieldBossPop = 5,
        ReplaceLostSoldierRelief = 6,
        ReplaceFieldResourcePopLottery = 7,
        AddFieldResourceMax = 8,
        AddFieldBossMax = 9,
        ActivateVip = 10,
        DummyAllianceHelp = 11,
        AppendNpcEmpirePop = 12,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Always is -1, which in two's complement has every bit set, so Always &amp; Lack equals Lack
    /// and Always.HasFlag of any member is true.
    /// </summary>
    [System.Flags]
    public enum SufficiencyCondition
    {
        Always = -1,
        Lack = 1,
        Enough = 2,
        DontCare = 4,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Flags with six single bits, 1 through 32; an area allowing all of them is 63.
    /// </summary>
    [System.Flags]
    public enum SummonableAreaType
    {
        Ordinary = 1,
        Primary = 2,
        Secondary = 4,
        Colosseum = 8,
        ColosseumPrimary = 16,
        ColosseumSecondary = 32,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Add is 0, so a default-initialised action means Add.
    /// </summary>
    public enum SyncAction
    {
        Add = 0,
        Remove = 1,
        Update = 2,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Contiguous 0 to 55 with one member per repository property; a new member should take 56 so
    /// that existing numbers stay put.
    /// </summary>
    public enum SyncRepositoryProperties
    {
        ServerTime = 0,
        IsCpAvailable = 1,
        User = 2,
        World = 3,
        HomeWorldAgeInfo = 4,
        CityPosition = 5,
        Jobs = 6,
        Resources = 7,
        BuildingOutlines = 8,
        Researches = 9,
        ExpeditionCollectionStatuses = 10,
        Soldiers = 11,
        WoundedSoldiers = 12,
        LightModeWoundedSoldiers = 13,
        Valiants = 14,
        ValiantTemplateUnlockInformations = 15,
        UnlockedValiantCoreAbilityMasterIds = 16,
        EquipmentSuites = 17,
        Consumables = 18,
        UsedVipConsumables = 19,
        Materials = 20,
        Equipments = 21,
        EquipmentCapacity = 22,
        Enhancers = 23,
        TreasureBoxes = 24,
        Points = 25,
        VipPoint = 26,
        MainQuest = 27,
        FirstSituationInfo = 28,
        RankingEventOutlines = 29,
        RecommendedSkuItems = 30,
        Reinforcements = 31,
        RallyAttacks = 32,
        Notifications = 33,
        Badges = 34,
        ChatGroups = 35,
        ChatContents = 36,
        ChatSynchronizationMode = 37,
        AnnouncementInfo = 38,
        BlacklistUsers = 39,
        WarEvents = 40,
        WorldAbility = 41,
        CityWalkerReadInfos = 42,
        IsPortableAccountRegistered = 43,
        PaymentInfo = 44,
        CityBonusSneakers = 45,
        Bookmarks = 46,
        BookmarkCapacity = 47,
        ReadValiantLevel = 48,
        AcquiredLoginBonuses = 49,
        UpdateScheduleInfo = 50,
        IsTransmigrator = 51,
        FirstValiantTemplateId = 52,
        DailyBarrierInfo = 53,
        AllianceMissionResults = 54,
        ColosseumInfo = 55,
    }
}
namespace Belsavio.DataModels
{
    public enum TransitionActionType
    {
        Page = 1,
        Help = 2,
        OpenUrl = 3,
        AnnouncementDetail = 4,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// ReinforcementAndAll follows RallyAttack = 3 and so is 4.
    /// </summary>
    public enum TroopsSkinCategory
    {
        March = 0,
        Scout = 1,
        Collection = 2,
        RallyAttack = 3,
        ReinforcementAndAll,
    }
}
namespace Belsavio.DataModels
{
    public enum TutorialType
    {
        SinglePlayer = 0,
        MultiPlayer = 1,
    }
}
namespace Belsavio.DataModels
{
    public enum UpdateScheduleType
    {
        RankingEvent = 1,
        WarEvent = 2,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// None is 0, so a default relationship is None rather than Self.
    /// </summary>
    public enum UserRelationship
    {
        None = 0,
        Self = 1,
        Allied = 2,
        Other = 3,
    }
}
namespace Belsavio.DataModels
{
    public enum ValiantFriendshipPointStoryConditionType
    {
        Level = 1,
        Read = 2,
        RewardPlan = 3,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Other follows Special = 3 and so is 4.
    /// </summary>
    public enum ValiantFriendshipPointStoryGroupType
    {
        None = 0,
        First = 1,
        Second = 2,
        Special = 3,
        Other,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Veiled is 0, so a default status is Veiled rather than Unread.
    /// </summary>
    public enum ValiantFriendshipPointStoryStatus
    {
        Veiled = 0,
        Unread = 1,
        Read = 2,
    }
}
namespace Belsavio.DataModels
{
    public enum ValiantFriendshipPointStoryType
    {
        Normal = 0,
        Cross = 1,
        Substory = 2,
        Episode = 3,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Free is 0, so a default valiant status is Free.
    /// </summary>
    public enum ValiantStatus
    {
        Free = 0,
        Party = 1,
        Constant = 2,
    }
}
namespace Belsavio.DataModels
{
    public enum ValiantType
    {
        Hero = 1,
    }
}
namespace Belsavio.DataModels
{
    /// <summary>
    /// Starts at 1, so a zero value names no vibration.
    /// </summary>
    public enum VibrationType
    {
        JobBuildingCompleted = 1,
        JobMarchGoBackCompleted = 2,
        JobResearchCompleted = 3,
        JobCraftEquipmentCompleted = 4,
        JobBoostCompleted = 5,
        AttackFromOther = 6,
    }
}
#endregion
