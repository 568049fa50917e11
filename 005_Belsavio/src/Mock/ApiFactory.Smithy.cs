/*
 * Mocks the smithy: crafting and upgrading equipment, combining enhancers and materials, listing
 * smithy info, collecting crafted results and redrawing instance abilities. Crafted results wait
 * in DeliveredEquipments until AcquireCraftedEquipment moves one to ReceivedEquipments and writes
 * its equipment, rewards and enhancer into the sync buffer. A redraw needs calls in order:
 * RedrawInstanceAbility opens one per equipment in InstanceAbilityRedraws,
 * AdditionalRedrawInstanceAbility adds candidates to the first open one, and
 * AcquireInstanceAbilityRedraw applies a chosen candidate and closes it. GetSmithyInfo lists
 * pending crafts and open redraws together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;
using UnityEngine;
using WelneLio;

namespace Belsavio.Mock
{
  public partial class ApiFactory
  {
    void InitializeSmithyMock()
    {
      Api.RegisterCreateEquipmentMock(CreateEquipment);
      Api.RegisterUpgradeEquipmentMock(UpgradeEquipment);
      Api.RegisterCombineEnhancerMock(CombineEnhancer);
      Api.RegisterCombineMaterialMock(CombineMaterial);
      Api.RegisterGetSmithyInfoMock(GetSmithyInfo);
      Api.RegisterAcquireSmithyInfoCraftedMock(AcquireCraftedEquipment);
      Api.RegisterGetSmithyInfosCraftHistoryMock(GetCraftedEquipmentHistory);
    }

    void InitializeInstanceAbilityRedrawMock()
    {
      Api.RegisterGetInstanceAbilityCandidatesMock(GetInstanceAbilityCandidates);
      Api.RegisterRedrawInstanceAbilityMock(RedrawInstanceAbility);
      Api.RegisterAdditionalRedrawInstanceAbilityMock(AdditionalRedrawInstanceAbility);
      Api.RegisterAcquireSmithyInfoInstanceAbilityRedrawMock(AcquireInstanceAbilityRedraw);
    }

    Task<CreateEquipmentResponse> CreateEquipment(CreateEquipmentRequest arg)
    {
      var syncDiff = GetSyncDifferenceBuffer();

      // Passing no equipment id means a new piece; UpgradeEquipment passes the id of the piece
      // being upgraded.
      CraftEquipment(syncDiff, arg.EquipmentRecipeMasterId, null, arg.Instantly);
      return Delay().Then(d => new CreateEquipmentResponse());
    }

    Task<UpgradeEquipmentResponse> UpgradeEquipment(UpgradeEquipmentRequest arg)
    {
      var syncDiff = GetSyncDifferenceBuffer();

      CraftEquipment(syncDiff, arg.EquipmentRecipeMasterId, arg.EquipmentId, arg.Instantly);

      return Delay().Then(d => new UpgradeEquipmentResponse());
    }

    Task<CombineEnhancerResponse> CombineEnhancer(CombineEnhancerRequest arg)
    {
      var syncDiff = GetSyncDifferenceBuffer();

      // Naming an equipment means its slot is also switched to the combined enhancer.
      bool withOverwrite = arg.EquipmentId.HasValue;

      var quantity = arg.Enhancer.Quantity;

      var info = new EnhancerCombinationInfo(arg.Enhancer.With(Masters), syncDiff.Repository.Enhancers, false);

      // Combining comes first; the slot change below uses the base and combined ids from info.
      CombineEnhancerInternal(syncDiff, info, quantity);

      Equipment equip = null;
      if (withOverwrite)
      {
        var equipments = syncDiff.Repository.Equipments;
        equip = equipments.Items.First(e => e.Id == arg.EquipmentId);
        // The slot holding the base enhancer gets the combined one. When none matches,
        // the equipment is still sent as updated, unchanged.
        var slot = equip.EnhancerSlots.FirstOrDefault(e => e.Id == info.BaseItem.Id);
        if (slot != null) { slot.Id = info.CombinedItem.Id; }
        syncDiff.Update(SyncRepositoryProperties.Equipments, equip);
      }

      var allDiffs = equip == null ? null : new[] { SyncDifference.Update(equip) };
      // The response carries no differences; the enhancer and equipment changes stay in the
      // buffer.
      return Delay().Then(d => new CombineEnhancerResponse());
    }

    void CombineEnhancerInternal(SyncDifferenceBuffer syncDiff, EnhancerCombinationInfo info, long quantity)
    {
      // The inputs are requested with the negated quantity and each result is applied as it is.
      // The combined enhancer is then created with the positive quantity, so for a quantity of 3
      // the inputs are built from -3 and the product from +3.
      var createEhs = info.GetRequiredActualItems(-quantity).ToArray();
      foreach (var eh in createEhs)
      {
        syncDiff.UpdateEnhancers(eh);
      }

      var ludEh = info.CombinedItem.Create(quantity);

      syncDiff.UpdateEnhancers(ludEh);
    }

    Task<CombineMaterialResponse> CombineMaterial(CombineMaterialRequest req)
    {
      var syncDiff = GetSyncDifferenceBuffer();

      return Delay().Then(d => new CombineMaterialResponse());
    }

    /// <summary>
    /// Crafted results not yet collected; GetSmithyInfo lists them and the CraftedEquipment badge
    /// counts them.
    /// </summary>
    List<CraftedEquipment> DeliveredEquipments { get; set; } = new List<CraftedEquipment>();
    /// <summary>
    /// Collected results, moved here from DeliveredEquipments by AcquireCraftedEquipment.
    /// </summary>
    List<CraftedEquipment> ReceivedEquipments { get; set; } = new List<CraftedEquipment>();
    Task<GetSmithyInfoResponse> GetSmithyInfo(Null arg)
    {
      return Delay().Then(i =>
      {
        // Built inside the continuation, so the list reflects the state when the delay ends; each
        // delivered item becomes a SmithyInfoCraft and the open redraws follow.
        return new GetSmithyInfoResponse(DeliveredEquipments.Select(x => (SmithyInfo)new SmithyInfoCraft(x.AcquiredDate, x.Equipment, x.Enhancer, x.Rewards, x.IsGreatSuccess, x.InstanceAbilityDramaMasterId)).Concat(InstanceAbilityRedraws.Values).ToArray());
      });
    }

    Task<AcquireSmithyInfoCraftedResponse> AcquireCraftedEquipment(AcquireSmithyInfoCraftedRequest arg)
    {
      var syncDiff = GetSyncDifferenceBuffer();

      // The badge is only touched when the player already has one. Its count is the delivered list
      // as it stands before the removal below, and a count of 0 removes it.
      if (syncDiff.Repository.Badges.Items.Any(b => b.Type == BadgeType.CraftedEquipment))
      {
        var badge = new Badge(BadgeType.CraftedEquipment, DeliveredEquipments.Count);
        if (badge.Count == 0) { syncDiff.Remove(SyncRepositoryProperties.Badges, badge); }
        else { syncDiff.Update(SyncRepositoryProperties.Badges, badge); }
      }

      // First throws when no delivered result has the equipment id.
      var ce = DeliveredEquipments.First(eq => eq.Equipment.Id == arg.EquipmentId);
      DeliveredEquipments.Remove(ce);
      ReceivedEquipments.Add(ce);

      // An upgrade finds the equipment already owned, so the crafted copy takes over its non-empty
      // enhancer slots and replaces it; a new piece is added instead.
      var before = syncDiff.Repository.Equipments.GetItem(ce.Equipment.Id);
      if (before != null)
      {
        ce.Equipment.EnhancerSlots = before.EnhancerSlots.Where(es => !es.IsEmpty).ToArray();
        syncDiff.UpdateEquipment(ce.Equipment);
      }
      else
      {
        syncDiff.AddEquipment(ce.Equipment);
      }
      syncDiff.Receive(ce.Rewards);
      if (ce.Enhancer != null) syncDiff.UpdateEnhancers(ce.Enhancer);

      // Confirmed before the delay, so the response holds this call's differences.
      var res = new AcquireSmithyInfoCraftedResponse(syncDiff.Confirm());
      return Delay().Then(d => res);
    }

    CraftedEquipment CreateCraftedEquipment(SyncDifferenceBuffer syncDiff, EquipmentRecipeMaster recipeMaster, int? upgradeEquipmentId = null)
    {
      // Creation takes the counter's current value and then increments it; an upgrade needs
      // upgradeEquipmentId, since .Value on null throws InvalidOperationException.
      int en_id = recipeMaster.IsCreation ? _newEquipmentId++ : upgradeEquipmentId.Value;

      // Even random numbers, about half of them, give a great success with an ability of rank 1 to
      // 9 and an enhancer built from the first enhancer master.
      bool isInstance = _random.Next() % 2 == 0;
      EquipmentInstanceAbility instance = null;
      Enhancer instanceEnhancer = null;
      if (isInstance)
      {
        instance = CreateInstanceAbility(_random.Next(1, 10));
        var eh = _masters.Enhancers.First();
        instanceEnhancer = new Enhancer(eh.Id, 1, 1);
      }
      // Grade is 1 for creation and 2 for an upgrade, plus one with an ability, so an upgrade with
      // an ability has grade 3.
      int grade = recipeMaster.IsCreation ? 1 : 2;
      if (isInstance) { grade++; }
      var slots = Enumerable.Range(0, recipeMaster.EquipmentMaster.EnhancerSlot).Select(slotIndex => new EnhancerSlot(slotIndex)).ToArray();
      var equip = new Equipment(en_id, recipeMaster.EquipmentMasterId, grade, slots, instance);
      var rewards = recipeMaster.EquipmentGradeMaster.CraftRewards.DeepClone();
      int? dramaId = instance == null ? null : (int?)331;
      var drama = _masters.GetDrama(dramaId);
      // The drama id is dropped when the masters have no such drama.
      if (isInstance && drama == null) { dramaId = null; }
      var ce = new CraftedEquipment(equip, instanceEnhancer, rewards: rewards, acquiredDate: DateTime.Now, isGreatSuccess: isInstance, instanceAbilityDramaMasterId: dramaId);
      ce.With(Masters);
      ce.With(syncDiff.Repository);
      return ce;
    }
    /// <summary>
    /// An instance ability as crafting and redrawing roll it: attack gain at a rank from 1 to 9.
    /// </summary>
    static EquipmentInstanceAbility CreateInstanceAbility(int rank) => new EquipmentInstanceAbility(new AbilityIndexedValue(AbilityCode.Attack.With(AbilityType.Gain), 2000), rank);

    /// <summary>
    /// A redraw waits here, by equipment id, until its result is acquired.
    /// </summary>
    Dictionary<int, SmithyInfoInstanceAbilityRedraw> InstanceAbilityRedraws { get; } = new Dictionary<int, SmithyInfoInstanceAbilityRedraw>();

    /// <summary>
    /// Every rank a roll can give.
    /// </summary>
    Task<GetInstanceAbilityCandidatesResponse> GetInstanceAbilityCandidates(GetInstanceAbilityCandidatesRequest arg)
    {
      // Ranks 1 to 9 match the range that _random.Next(1, 10) rolls.
      return Delay().Then(d => new GetInstanceAbilityCandidatesResponse(Enumerable.Range(1, 9).Select(CreateInstanceAbility).ToArray()));
    }

    /// <summary>
    /// Pays the equipment's redraw recipe and rolls one candidate. Only an equipment with an instance
    /// ability and a redraw recipe is redrawn, and not while its last redraw waits.
    /// </summary>
    Task<RedrawInstanceAbilityResponse> RedrawInstanceAbility(RedrawInstanceAbilityRequest arg)
    {
      var syncDiff = GetSyncDifferenceBuffer();
      var equipment = syncDiff.Repository.Equipments.GetItem(arg.EquipmentId);
      var recipe = equipment?.InstanceAbility == null ? null : equipment.EquipmentMaster.InstanceAbilityRedrawRecipeMaster;
      if (recipe == null || InstanceAbilityRedraws.ContainsKey(equipment.Id)) { throw new InvalidOperationException("equipment cannot be redrawn."); }
      // The cost check throws before anything is written, so a refused redraw leaves the buffer
      // and the open redraws unchanged.
      ConsumeRedrawCost(syncDiff, recipe.ToRedrawInstanceAbilityInfo(syncDiff.Repository));
      // The first candidate always has id 1.
      var candidates = new InstanceAbilityCandidate[] { new InstanceAbilityRedrawCandidate(1, CreateInstanceAbility(_random.Next(1, 10))) };
      InstanceAbilityRedraws[equipment.Id] = new SmithyInfoInstanceAbilityRedraw(DateTime.Now, equipment, candidates, 0, null);
      var res = new RedrawInstanceAbilityResponse(null, null, null, syncDiff.Confirm());
      return Delay().Then(d => res);
    }

    /// <summary>
    /// The request names no equipment: the first waiting redraw gets one more candidate, paid by its
    /// additional recipe. First throws when no redraw waits.
    /// </summary>
    Task<AdditionalRedrawInstanceAbilityResponse> AdditionalRedrawInstanceAbility(Null arg)
    {
      var syncDiff = GetSyncDifferenceBuffer();
      var redraw = InstanceAbilityRedraws.Values.First();
      ConsumeRedrawCost(syncDiff, redraw.Equipment.EquipmentMaster.InstanceAbilityAdditionalRedrawRecipeMaster.ToRedrawInstanceAbilityInfo(syncDiff.Repository));
      // Candidate ids continue from the count: after the first redraw's id 1, the additions get 2,
      // 3 and so on.
      var candidate = new InstanceAbilityAdditionalRedrawCandidate(redraw.InstanceAbilityCandidates.Length + 1, CreateInstanceAbility(_random.Next(1, 10)));
      // The array is replaced, not resized, so the stored redraw holds the longer list.
      redraw.InstanceAbilityCandidates = redraw.InstanceAbilityCandidates.Concat(new[] { candidate }).ToArray();
      var res = new AdditionalRedrawInstanceAbilityResponse(null, null, null, syncDiff.Confirm());
      return Delay().Then(d => res);
    }

    /// <summary>
    /// Takes the chosen candidate's ability into the equipment; no candidate keeps the one it has.
    /// Refused when no redraw of the equipment waits or the candidate is not one of its own.
    /// </summary>
    Task<AcquireSmithyInfoInstanceAbilityRedrawResponse> AcquireInstanceAbilityRedraw(AcquireSmithyInfoInstanceAbilityRedrawRequest arg)
    {
      var syncDiff = GetSyncDifferenceBuffer();
      // The indexer throws KeyNotFoundException when no redraw of the equipment waits.
      var redraw = InstanceAbilityRedraws[arg.EquipmentId];
      if (arg.InstanceAbilityCandidateId.HasValue)
      {
        var equipment = syncDiff.Repository.Equipments.GetItem(arg.EquipmentId);
        // First throws when the candidate id is not among this redraw's candidates, before the
        // redraw is removed.
        equipment.InstanceAbility = redraw.InstanceAbilityCandidates.First(x => x.Id == arg.InstanceAbilityCandidateId.Value).Ability;
        syncDiff.UpdateEquipment(equipment);
      }
      // The redraw closes whether or not a candidate was chosen.
      InstanceAbilityRedraws.Remove(arg.EquipmentId);
      var res = new AcquireSmithyInfoInstanceAbilityRedrawResponse(null, null, null, syncDiff.Confirm());
      return Delay().Then(d => res);
    }

    /// <summary>
    /// Refused when the player lacks the recipe's materials or coin, as the client's own check tells.
    /// </summary>
    void ConsumeRedrawCost(SyncDifferenceBuffer syncDiff, RedrawInstanceAbilityInfo info)
    {
      if (!info.CanRedraw) { throw new DataModels.ApplicationException(ApplicationErrorType.None, "materials or coin are short."); }
      // Materials and coin are applied as negative quantities, taking the recipe's materials and
      // the computed cost from the player.
      syncDiff.UpdateMaterials(info.RecipeMaster.RequiredMaterials.Select(x => new DataModels.Material(x.Id, -x.Quantity)));
      syncDiff.UpdateResources(new ParameterIndexedValue(ParameterCode.Coin, -info.Cost));
    }

    /// <summary>
    /// The history is always empty.
    /// </summary>
    Task<GetSmithyInfosCraftHistoryResponse> GetCraftedEquipmentHistory(Null arg)
    => Delay().Then(i => new GetSmithyInfosCraftHistoryResponse());
  }
}
