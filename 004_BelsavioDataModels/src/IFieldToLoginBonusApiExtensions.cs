namespace Belsavio.DataModels {
  /// <summary>
  /// Extension methods that put field operations on IFieldApi. Each operation comes as a pair. One
  /// overload forwards a request the caller already built, with no cancellation or progress. The
  /// other builds the request from loose arguments in constructor order and passes the caller's
  /// token and progress through. Nothing is awaited: each method returns whatever the interface
  /// method returns, so faults and cancellation come from that task or from the call itself.
  /// </summary>
  public static class IFieldApiExtensions {
    /// <summary>
    /// This form passes default(CancellationToken), which is CancellationToken.None and can never
    /// be cancelled. It also passes the default progress value, which is null for an
    /// IProgress&lt;float&gt; reference. A null arg is not checked here and goes straight to the
    /// interface. None of these classes has an overload that takes a prebuilt request together with
    /// a token, so a caller who needs both must call the interface method directly.
    /// </summary>
    public static System.Threading.Tasks.Task<GetFieldDetailsResponse> GetFieldDetailsAsync(this IFieldApi api, GetFieldDetailsRequest arg) => api.GetFieldDetailsAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// position and halfWidth go into a new GetFieldDetailsRequest in that order. There is no range
    /// check here, so a zero or negative halfWidth reaches the request constructor unchanged. If ct
    /// and progress are left out, they default to CancellationToken.None and null, which matches
    /// the request-only form above.
    /// </summary>
    public static System.Threading.Tasks.Task<GetFieldDetailsResponse> GetFieldDetailsAsync(this IFieldApi api, PositionIndex position, int halfWidth, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.GetFieldDetailsAsync(new GetFieldDetailsRequest(position, halfWidth), ct, progress);
    /// <summary>
    /// Same forwarding as the other request-only forms: the caller's MarchRequest, an uncancellable
    /// token and the default progress value.
    /// </summary>
    public static System.Threading.Tasks.Task<MarchResponse> MarchAsync(this IFieldApi api, MarchRequest arg) => api.MarchAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// The arguments map by position onto MarchRequest(valiantId, soldiers, destination, type). A
    /// null valiantId is passed on as a null Nullable&lt;int&gt; and is not replaced here. This
    /// method hands the soldiers sequence over without enumerating it, so a lazy query runs only
    /// when the request or later code reads it.
    /// </summary>
    public static System.Threading.Tasks.Task<MarchResponse> MarchAsync(this IFieldApi api, System.Nullable<int> valiantId, System.Collections.Generic.IEnumerable<Belsavio.DataModels.Soldier> soldiers, PositionIndex destination, MarchType type, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.MarchAsync(new MarchRequest(valiantId, soldiers, destination, type), ct, progress);
    public static System.Threading.Tasks.Task<MarchFieldBossResponse> MarchFieldBossAsync(this IFieldApi api, MarchFieldBossRequest arg) => api.MarchFieldBossAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// valiantIds is forwarded without being enumerated, like soldiers above, and withAdditional is
    /// passed as given. For example, MarchFieldBossAsync(api, ids, dest, true) builds new
    /// MarchFieldBossRequest(ids, dest, true). It then returns api.MarchFieldBossAsync's task with
    /// CancellationToken.None and null progress.
    /// </summary>
    public static System.Threading.Tasks.Task<MarchFieldBossResponse> MarchFieldBossAsync(this IFieldApi api, System.Collections.Generic.IEnumerable<int> valiantIds, PositionIndex destination, System.Boolean withAdditional, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.MarchFieldBossAsync(new MarchFieldBossRequest(valiantIds, destination, withAdditional), ct, progress);
    public static System.Threading.Tasks.Task<ScoutResponse> ScoutAsync(this IFieldApi api, ScoutRequest arg) => api.ScoutAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// Only the destination goes into the ScoutRequest built here. ct and progress pass through
    /// exactly as the caller gave them.
    /// </summary>
    public static System.Threading.Tasks.Task<ScoutResponse> ScoutAsync(this IFieldApi api, PositionIndex destination, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.ScoutAsync(new ScoutRequest(destination), ct, progress);
    public static System.Threading.Tasks.Task<GetFieldBossAdditionalInfoResponse> GetFieldBossAdditionalInfoAsync(this IFieldApi api, GetFieldBossAdditionalInfoRequest arg) => api.GetFieldBossAdditionalInfoAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// The single Int32 id becomes the whole request, and no check for zero or negative values
    /// happens here.
    /// </summary>
    public static System.Threading.Tasks.Task<GetFieldBossAdditionalInfoResponse> GetFieldBossAdditionalInfoAsync(this IFieldApi api, System.Int32 id, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.GetFieldBossAdditionalInfoAsync(new GetFieldBossAdditionalInfoRequest(id), ct, progress);
    public static System.Threading.Tasks.Task<GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankingsAsync(this IFieldApi api, GetFieldBossAttackRankingsRequest arg) => api.GetFieldBossAttackRankingsAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// The arguments bind by position: a call (api, 5, 9, type) sets worldId 5 and id 9. Swapping
    /// the first two values still compiles, because an int converts implicitly to
    /// Nullable&lt;int&gt;. The parameter order here must therefore keep matching
    /// GetFieldBossAttackRankingsRequest's constructor.
    /// </summary>
    public static System.Threading.Tasks.Task<GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankingsAsync(this IFieldApi api, System.Nullable<int> worldId, System.Int32 id, Belsavio.DataModels.RankingType type, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.GetFieldBossAttackRankingsAsync(new GetFieldBossAttackRankingsRequest(worldId, id, type), ct, progress);
    /// <summary>
    /// The return type here is a plain Task, so awaiting this form yields no result value.
    /// </summary>
    public static System.Threading.Tasks.Task RequestFieldBossHelpAsync(this IFieldApi api, RequestFieldBossHelpRequest arg) => api.RequestFieldBossHelpAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// id and message go into RequestFieldBossHelpRequest in that order, and a null or empty
    /// message is forwarded unchanged. The declared return type of this form differs from the
    /// request-only form above.
    /// </summary>
    public static System.Threading.Tasks.Task<System.Null> RequestFieldBossHelpAsync(this IFieldApi api, System.Int32 id, System.String message, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.RequestFieldBossHelpAsync(new RequestFieldBossHelpRequest(id, message), ct, progress);
    public static System.Threading.Tasks.Task<GetFieldServerUrlResponse> GetFieldServerUrlAsync(this IFieldApi api, GetFieldServerUrlRequest arg) => api.GetFieldServerUrlAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// worldId may be null and is wrapped into GetFieldServerUrlRequest as is. This method adds no
    /// fallback world.
    /// </summary>
    public static System.Threading.Tasks.Task<GetFieldServerUrlResponse> GetFieldServerUrlAsync(this IFieldApi api, System.Nullable<int> worldId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.GetFieldServerUrlAsync(new GetFieldServerUrlRequest(worldId), ct, progress);
  }
  /// <summary>
  /// Hero extensions use the same two forms as the field extensions: a request-only call with no
  /// cancellation, and a parameter call that builds the request. Several parameter forms take runs
  /// of Int32 values, so argument order is the easiest thing to get wrong without a compiler error.
  /// </summary>
  public static class IHeroApiExtensions {
    public static System.Threading.Tasks.Task<UpgradeSkillResponse> UpgradeSkillAsync(this IHeroApi api, UpgradeSkillRequest arg) => api.UpgradeSkillAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// valiantId, treeId and nodeId are all Int32 and feed UpgradeSkillRequest by position.
    /// Reordering either these parameters or the constructor's would still compile, but would send
    /// the wrong ids.
    /// </summary>
    public static System.Threading.Tasks.Task<UpgradeSkillResponse> UpgradeSkillAsync(this IHeroApi api, System.Int32 valiantId, System.Int32 treeId, System.Int32 nodeId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.UpgradeSkillAsync(new UpgradeSkillRequest(valiantId, treeId, nodeId), ct, progress);
    public static System.Threading.Tasks.Task<AddEquipmentResponse> AddEquipmentAsync(this IHeroApi api, AddEquipmentRequest arg) => api.AddEquipmentAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// The four Int32 arguments map straight onto AddEquipmentRequest(valiantId, suite, slot,
    /// equipmentId). For example, AddEquipmentAsync(api, 7, 1, 3, 42) builds a request with valiant
    /// 7, suite 1, slot 3 and equipment 42. It then returns api.AddEquipmentAsync's task.
    /// </summary>
    public static System.Threading.Tasks.Task<AddEquipmentResponse> AddEquipmentAsync(this IHeroApi api, System.Int32 valiantId, System.Int32 suite, System.Int32 slot, System.Int32 equipmentId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.AddEquipmentAsync(new AddEquipmentRequest(valiantId, suite, slot, equipmentId), ct, progress);
    public static System.Threading.Tasks.Task<RemoveEquipmentFromResponse> RemoveEquipmentFromAsync(this IHeroApi api, RemoveEquipmentFromRequest arg) => api.RemoveEquipmentFromAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// Takes the same three leading ints as AddEquipmentAsync, without an equipment id. The target
    /// is addressed by valiant, suite and slot alone.
    /// </summary>
    public static System.Threading.Tasks.Task<RemoveEquipmentFromResponse> RemoveEquipmentFromAsync(this IHeroApi api, System.Int32 valiantId, System.Int32 suite, System.Int32 slot, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.RemoveEquipmentFromAsync(new RemoveEquipmentFromRequest(valiantId, suite, slot), ct, progress);
    public static System.Threading.Tasks.Task<ChangeEquipmentSuiteResponse> ChangeEquipmentSuiteAsync(this IHeroApi api, ChangeEquipmentSuiteRequest arg) => api.ChangeEquipmentSuiteAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// Only the valiant id and the suite number are put into the request.
    /// </summary>
    public static System.Threading.Tasks.Task<ChangeEquipmentSuiteResponse> ChangeEquipmentSuiteAsync(this IHeroApi api, System.Int32 valiantId, System.Int32 suite, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.ChangeEquipmentSuiteAsync(new ChangeEquipmentSuiteRequest(valiantId, suite), ct, progress);
    public static System.Threading.Tasks.Task<RemoveEquipmentResponse> RemoveEquipmentAsync(this IHeroApi api, RemoveEquipmentRequest arg) => api.RemoveEquipmentAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// Takes only an equipment id, unlike RemoveEquipmentFromAsync above, which addresses a
    /// valiant's suite and slot. The two build different request types and call different interface
    /// methods.
    /// </summary>
    public static System.Threading.Tasks.Task<RemoveEquipmentResponse> RemoveEquipmentAsync(this IHeroApi api, System.Int32 equipmentId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.RemoveEquipmentAsync(new RemoveEquipmentRequest(equipmentId), ct, progress);
    public static System.Threading.Tasks.Task<AddEnhancerResponse> AddEnhancerAsync(this IHeroApi api, AddEnhancerRequest arg) => api.AddEnhancerAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// Here the leading id is the equipment, not a valiant, giving AddEnhancerRequest(equipmentId,
    /// slot, enhancerId). All three are Int32, so their order has to be kept by hand.
    /// </summary>
    public static System.Threading.Tasks.Task<AddEnhancerResponse> AddEnhancerAsync(this IHeroApi api, System.Int32 equipmentId, System.Int32 slot, System.Int32 enhancerId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.AddEnhancerAsync(new AddEnhancerRequest(equipmentId, slot, enhancerId), ct, progress);
    public static System.Threading.Tasks.Task<GetFriendshipPointStoryOutlinesResponse> GetFriendshipPointStoryOutlinesAsync(this IHeroApi api, GetFriendshipPointStoryOutlinesRequest arg) => api.GetFriendshipPointStoryOutlinesAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// Each friendship point story call takes a single Int32. This one calls it templateId, while
    /// the drama, read and summary calls below call theirs id.
    /// </summary>
    public static System.Threading.Tasks.Task<GetFriendshipPointStoryOutlinesResponse> GetFriendshipPointStoryOutlinesAsync(this IHeroApi api, System.Int32 templateId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.GetFriendshipPointStoryOutlinesAsync(new GetFriendshipPointStoryOutlinesRequest(templateId), ct, progress);
    public static System.Threading.Tasks.Task<GetFriendshipPointStoryDramaResponse> GetFriendshipPointStoryDramaAsync(this IHeroApi api, GetFriendshipPointStoryDramaRequest arg) => api.GetFriendshipPointStoryDramaAsync(arg, default(System.Threading.CancellationToken), default);
    public static System.Threading.Tasks.Task<GetFriendshipPointStoryDramaResponse> GetFriendshipPointStoryDramaAsync(this IHeroApi api, System.Int32 id, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.GetFriendshipPointStoryDramaAsync(new GetFriendshipPointStoryDramaRequest(id), ct, progress);
    public static System.Threading.Tasks.Task<ReadFriendshipPointStoryResponse> ReadFriendshipPointStoryAsync(this IHeroApi api, ReadFriendshipPointStoryRequest arg) => api.ReadFriendshipPointStoryAsync(arg, default(System.Threading.CancellationToken), default);
    public static System.Threading.Tasks.Task<ReadFriendshipPointStoryResponse> ReadFriendshipPointStoryAsync(this IHeroApi api, System.Int32 id, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.ReadFriendshipPointStoryAsync(new ReadFriendshipPointStoryRequest(id), ct, progress);
    public static System.Threading.Tasks.Task<GetFriendshipPointStorySummaryResponse> GetFriendshipPointStorySummaryAsync(this IHeroApi api, GetFriendshipPointStorySummaryRequest arg) => api.GetFriendshipPointStorySummaryAsync(arg, default(System.Threading.CancellationToken), default);
    public static System.Threading.Tasks.Task<GetFriendshipPointStorySummaryResponse> GetFriendshipPointStorySummaryAsync(this IHeroApi api, System.Int32 id, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.GetFriendshipPointStorySummaryAsync(new GetFriendshipPointStorySummaryRequest(id), ct, progress);
    /// <summary>
    /// Operations with no request object have only this one form. It always passes
    /// CancellationToken.None and the default progress value, so a caller needing cancellation or
    /// progress must use the interface method.
    /// </summary>
    public static System.Threading.Tasks.Task<GetFriendshipPointStoryUnreadIdsResponse> GetFriendshipPointStoryUnreadIdsAsync(this IHeroApi api) => api.GetFriendshipPointStoryUnreadIdsAsync(default(System.Threading.CancellationToken), default);
    /// <summary>
    /// Same request-free form as GetFriendshipPointStoryUnreadIdsAsync, with no way to pass a token
    /// through this helper.
    /// </summary>
    public static System.Threading.Tasks.Task<ReadValiantLevelUpSummaryResponse> ReadValiantLevelUpSummaryAsync(this IHeroApi api) => api.ReadValiantLevelUpSummaryAsync(default(System.Threading.CancellationToken), default);
    public static System.Threading.Tasks.Task<ChangeHeroResponse> ChangeHeroAsync(this IHeroApi api, ChangeHeroRequest arg) => api.ChangeHeroAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// heroTemplateId is the only value put into ChangeHeroRequest.
    /// </summary>
    public static System.Threading.Tasks.Task<ChangeHeroResponse> ChangeHeroAsync(this IHeroApi api, System.Int32 heroTemplateId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.ChangeHeroAsync(new ChangeHeroRequest(heroTemplateId), ct, progress);
    /// <summary>
    /// Request-free query, always called with CancellationToken.None.
    /// </summary>
    public static System.Threading.Tasks.Task<GetUnlockedValiantTemplateIdsResponse> GetUnlockedValiantTemplateIdsAsync(this IHeroApi api) => api.GetUnlockedValiantTemplateIdsAsync(default(System.Threading.CancellationToken), default);
  }
  /// <summary>
  /// Invitation extensions: a code activation pair and a query with no arguments. Both forward to
  /// IInvitationApi the same way the classes above do.
  /// </summary>
  public static class IInvitationApiExtensions {
    public static System.Threading.Tasks.Task<ActivateInvitationCodeResponse> ActivateInvitationCodeAsync(this IInvitationApi api, ActivateInvitationCodeRequest arg) => api.ActivateInvitationCodeAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// The code string is placed into ActivateInvitationCodeRequest unchanged. No trimming, case
    /// folding or null check happens here.
    /// </summary>
    public static System.Threading.Tasks.Task<ActivateInvitationCodeResponse> ActivateInvitationCodeAsync(this IInvitationApi api, System.String code, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.ActivateInvitationCodeAsync(new ActivateInvitationCodeRequest(code), ct, progress);
    public static System.Threading.Tasks.Task<GetInvitationInfoResponse> GetInvitationInfoAsync(this IInvitationApi api) => api.GetInvitationInfoAsync(default(System.Threading.CancellationToken), default);
  }
  /// <summary>
  /// Item extensions for consumables, crafting, smithy actions, treasure boxes, selling and system
  /// gifts. Their request-only and parameter forms behave like those in the field extensions.
  /// </summary>
  public static class IItemApiExtensions {
    public static System.Threading.Tasks.Task<UseConsumableResponse> UseConsumableAsync(this IItemApi api, UseConsumableRequest arg) => api.UseConsumableAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// The use type and use option are passed as given. quantity may be null and is forwarded as a
    /// null Nullable&lt;int&gt;, because this method does not fill in a count.
    /// </summary>
    public static System.Threading.Tasks.Task<UseConsumableResponse> UseConsumableAsync(this IItemApi api, Belsavio.DataModels.ItemUseType itemUseType, Belsavio.DataModels.ItemUseOption itemUseOption, System.Nullable<int> quantity, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.UseConsumableAsync(new UseConsumableRequest(itemUseType, itemUseOption, quantity), ct, progress);
    public static System.Threading.Tasks.Task<CombineEnhancerResponse> CombineEnhancerAsync(this IItemApi api, CombineEnhancerRequest arg) => api.CombineEnhancerAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// equipmentId is a Nullable&lt;int&gt;, but it is still a required positional parameter with
    /// no default. Callers without an equipment must therefore pass null explicitly.
    /// </summary>
    public static System.Threading.Tasks.Task<CombineEnhancerResponse> CombineEnhancerAsync(this IItemApi api, Belsavio.DataModels.Enhancer enhancer, System.Nullable<int> equipmentId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.CombineEnhancerAsync(new CombineEnhancerRequest(enhancer, equipmentId), ct, progress);
    public static System.Threading.Tasks.Task<CombineMaterialResponse> CombineMaterialAsync(this IItemApi api, CombineMaterialRequest arg) => api.CombineMaterialAsync(arg, default(System.Threading.CancellationToken), default);
    public static System.Threading.Tasks.Task<CombineMaterialResponse> CombineMaterialAsync(this IItemApi api, Belsavio.DataModels.Material material, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.CombineMaterialAsync(new CombineMaterialRequest(material), ct, progress);
    public static System.Threading.Tasks.Task<CreateEquipmentResponse> CreateEquipmentAsync(this IItemApi api, CreateEquipmentRequest arg) => api.CreateEquipmentAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// instantly is passed through as a plain bool. The create and upgrade crafting requests both
    /// take it as their last argument.
    /// </summary>
    public static System.Threading.Tasks.Task<CreateEquipmentResponse> CreateEquipmentAsync(this IItemApi api, System.Int32 equipmentRecipeMasterId, System.Boolean instantly, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.CreateEquipmentAsync(new CreateEquipmentRequest(equipmentRecipeMasterId, instantly), ct, progress);
    public static System.Threading.Tasks.Task<UpgradeEquipmentResponse> UpgradeEquipmentAsync(this IItemApi api, UpgradeEquipmentRequest arg) => api.UpgradeEquipmentAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// UpgradeEquipmentRequest takes the existing equipmentId first and the recipe id second. Both
    /// are Int32, so swapping them compiles silently.
    /// </summary>
    public static System.Threading.Tasks.Task<UpgradeEquipmentResponse> UpgradeEquipmentAsync(this IItemApi api, System.Int32 equipmentId, System.Int32 equipmentRecipeMasterId, System.Boolean instantly, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.UpgradeEquipmentAsync(new UpgradeEquipmentRequest(equipmentId, equipmentRecipeMasterId, instantly), ct, progress);
    /// <summary>
    /// Request-free smithy query, always sent with CancellationToken.None.
    /// </summary>
    public static System.Threading.Tasks.Task<GetSmithyInfoResponse> GetSmithyInfoAsync(this IItemApi api) => api.GetSmithyInfoAsync(default(System.Threading.CancellationToken), default);
    public static System.Threading.Tasks.Task<AcquireSmithyInfoCraftedResponse> AcquireSmithyInfoCraftedAsync(this IItemApi api, AcquireSmithyInfoCraftedRequest arg) => api.AcquireSmithyInfoCraftedAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// Only the equipment id goes into the request.
    /// </summary>
    public static System.Threading.Tasks.Task<AcquireSmithyInfoCraftedResponse> AcquireSmithyInfoCraftedAsync(this IItemApi api, System.Int32 equipmentId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.AcquireSmithyInfoCraftedAsync(new AcquireSmithyInfoCraftedRequest(equipmentId), ct, progress);
    public static System.Threading.Tasks.Task<GetSmithyInfosCraftHistoryResponse> GetSmithyInfosCraftHistoryAsync(this IItemApi api) => api.GetSmithyInfosCraftHistoryAsync(default(System.Threading.CancellationToken), default);
    public static System.Threading.Tasks.Task<GetInstanceAbilityCandidatesResponse> GetInstanceAbilityCandidatesAsync(this IItemApi api, GetInstanceAbilityCandidatesRequest arg) => api.GetInstanceAbilityCandidatesAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// Keyed by equipmentMasterId, whereas RedrawInstanceAbilityAsync below is keyed by
    /// equipmentId. The two ids are not interchangeable at these call sites.
    /// </summary>
    public static System.Threading.Tasks.Task<GetInstanceAbilityCandidatesResponse> GetInstanceAbilityCandidatesAsync(this IItemApi api, System.Int32 equipmentMasterId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.GetInstanceAbilityCandidatesAsync(new GetInstanceAbilityCandidatesRequest(equipmentMasterId), ct, progress);
    public static System.Threading.Tasks.Task<RedrawInstanceAbilityResponse> RedrawInstanceAbilityAsync(this IItemApi api, RedrawInstanceAbilityRequest arg) => api.RedrawInstanceAbilityAsync(arg, default(System.Threading.CancellationToken), default);
    public static System.Threading.Tasks.Task<RedrawInstanceAbilityResponse> RedrawInstanceAbilityAsync(this IItemApi api, System.Int32 equipmentId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.RedrawInstanceAbilityAsync(new RedrawInstanceAbilityRequest(equipmentId), ct, progress);
    public static System.Threading.Tasks.Task<AcquireSmithyInfoInstanceAbilityRedrawResponse> AcquireSmithyInfoInstanceAbilityRedrawAsync(this IItemApi api, AcquireSmithyInfoInstanceAbilityRedrawRequest arg) => api.AcquireSmithyInfoInstanceAbilityRedrawAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// equipmentId comes first and the nullable candidate id second. A null candidate is forwarded
    /// unchanged, and it must be written out because the parameter has no default.
    /// </summary>
    public static System.Threading.Tasks.Task<AcquireSmithyInfoInstanceAbilityRedrawResponse> AcquireSmithyInfoInstanceAbilityRedrawAsync(this IItemApi api, System.Int32 equipmentId, System.Nullable<int> instanceAbilityCandidateId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.AcquireSmithyInfoInstanceAbilityRedrawAsync(new AcquireSmithyInfoInstanceAbilityRedrawRequest(equipmentId, instanceAbilityCandidateId), ct, progress);
    public static System.Threading.Tasks.Task<OpenTreasureBoxResponse> OpenTreasureBoxAsync(this IItemApi api, OpenTreasureBoxRequest arg) => api.OpenTreasureBoxAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// treasureId is the only value sent.
    /// </summary>
    public static System.Threading.Tasks.Task<OpenTreasureBoxResponse> OpenTreasureBoxAsync(this IItemApi api, System.Int32 treasureId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.OpenTreasureBoxAsync(new OpenTreasureBoxRequest(treasureId), ct, progress);
    public static System.Threading.Tasks.Task<SellEquipmentResponse> SellEquipmentAsync(this IItemApi api, SellEquipmentRequest arg) => api.SellEquipmentAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// A single equipment id makes up the sell request.
    /// </summary>
    public static System.Threading.Tasks.Task<SellEquipmentResponse> SellEquipmentAsync(this IItemApi api, System.Int32 equipmentId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.SellEquipmentAsync(new SellEquipmentRequest(equipmentId), ct, progress);
    public static System.Threading.Tasks.Task<GetSystemGiftsResponse> GetSystemGiftsAsync(this IItemApi api) => api.GetSystemGiftsAsync(default(System.Threading.CancellationToken), default);
    public static System.Threading.Tasks.Task<OpenSystemGiftsResponse> OpenSystemGiftsAsync(this IItemApi api, OpenSystemGiftsRequest arg) => api.OpenSystemGiftsAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// giftIds is forwarded without being enumerated here. An empty sequence is passed on as is,
    /// and nothing here rejects it.
    /// </summary>
    public static System.Threading.Tasks.Task<OpenSystemGiftsResponse> OpenSystemGiftsAsync(this IItemApi api, System.Collections.Generic.IEnumerable<int> giftIds, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.OpenSystemGiftsAsync(new OpenSystemGiftsRequest(giftIds), ct, progress);
  }
  /// <summary>
  /// Job extensions. Cancel and completion-info calls pair an id with a discriminator, and both of
  /// those are Int32.
  /// </summary>
  public static class IJobApiExtensions {
    public static System.Threading.Tasks.Task<RequestAllianceHelpResponse> RequestAllianceHelpAsync(this IJobApi api, RequestAllianceHelpRequest arg) => api.RequestAllianceHelpAsync(arg, default(System.Threading.CancellationToken), default);
    public static System.Threading.Tasks.Task<RequestAllianceHelpResponse> RequestAllianceHelpAsync(this IJobApi api, System.Int32 jobId, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.RequestAllianceHelpAsync(new RequestAllianceHelpRequest(jobId), ct, progress);
    public static System.Threading.Tasks.Task<CancelJobResponse> CancelJobAsync(this IJobApi api, CancelJobRequest arg) => api.CancelJobAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// Builds CancelJobRequest(id, discriminator) by position. For example, CancelJobAsync(api, 12,
    /// 2) sends id 12 with discriminator 2, and swapping the two values would still compile.
    /// </summary>
    public static System.Threading.Tasks.Task<CancelJobResponse> CancelJobAsync(this IJobApi api, System.Int32 id, System.Int32 discriminator, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.CancelJobAsync(new CancelJobRequest(id, discriminator), ct, progress);
    public static System.Threading.Tasks.Task<CompleteJobInstantlyResponse> CompleteJobInstantlyAsync(this IJobApi api, CompleteJobInstantlyRequest arg) => api.CompleteJobInstantlyAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// CompleteJobInstantlyRequest takes only the id, with no discriminator, unlike the cancel and
    /// completion-info calls.
    /// </summary>
    public static System.Threading.Tasks.Task<CompleteJobInstantlyResponse> CompleteJobInstantlyAsync(this IJobApi api, System.Int32 id, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.CompleteJobInstantlyAsync(new CompleteJobInstantlyRequest(id), ct, progress);
    public static System.Threading.Tasks.Task<GetJobCompletionInfoResponse> GetJobCompletionInfoAsync(this IJobApi api, GetJobCompletionInfoRequest arg) => api.GetJobCompletionInfoAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// Has the same id-plus-discriminator shape as CancelJobAsync, though the first parameter here
    /// is named jobId.
    /// </summary>
    public static System.Threading.Tasks.Task<GetJobCompletionInfoResponse> GetJobCompletionInfoAsync(this IJobApi api, System.Int32 jobId, System.Int32 discriminator, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.GetJobCompletionInfoAsync(new GetJobCompletionInfoRequest(jobId, discriminator), ct, progress);
    /// <summary>
    /// Request-free call, so it cannot be cancelled through this helper.
    /// </summary>
    public static System.Threading.Tasks.Task<SynchronizeJobCompletionResponse> SynchronizeJobCompletionAsync(this IJobApi api) => api.SynchronizeJobCompletionAsync(default(System.Threading.CancellationToken), default);
  }
  /// <summary>
  /// Login bonus extensions: a single pair that reads a bonus by id.
  /// </summary>
  public static class ILoginBonusApiExtensions {
    public static System.Threading.Tasks.Task<ReadLoginBonusResponse> ReadLoginBonusAsync(this ILoginBonusApi api, ReadLoginBonusRequest arg) => api.ReadLoginBonusAsync(arg, default(System.Threading.CancellationToken), default);
    /// <summary>
    /// id becomes the whole ReadLoginBonusRequest, and ct and progress pass through as given.
    /// </summary>
    public static System.Threading.Tasks.Task<ReadLoginBonusResponse> ReadLoginBonusAsync(this ILoginBonusApi api, System.Int32 id, System.Threading.CancellationToken ct = default, System.IProgress<float> progress = null) => api.ReadLoginBonusAsync(new ReadLoginBonusRequest(id), ct, progress);
  }
}
