/*
 * Builds mock equipment and enhancer data and handles selling equipment. Selling is refused while
 * the item has a status or has no selling prices; otherwise its enhancers, the equipment itself
 * and its prices go into the sync buffer. The generators derive equipment from the equipment
 * masters by fixed arithmetic on ids and hand out enhancers through Choose. They share _random and
 * the _newEquipmentId counter across calls.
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
using UnityEngine;
using WelneLio;

namespace Belsavio.Mock
{
  public partial class ApiFactory : IApiFactory
  {
    Task<SellEquipmentResponse> SellEquipment(SellEquipmentRequest req)
    {
      var syncDiff = GetSyncDifferenceBuffer();
      // First throws when no owned equipment has the id.
      var equip = syncDiff.Repository.Equipments.Items.First(i => i.Id == req.EquipmentId);
      if (equip.GetStatus() != Equipment.EquipmentStatus.None) { throw new InvalidOperationException("equipment item is equiped."); }
      if (!equip.SellingPrices.Any()) { throw new InvalidOperationException("equipmen item cannnot sell."); }

      // The enhancers are passed to UpdateEnhancers multiplied by -1.
      var enhancers = equip.Enhancers.Where(eh => eh.Item != null).Select(eh => eh.Item)
           .ToArray();
      syncDiff.UpdateEnhancers(enhancers.Multiply(-1));
      syncDiff.RemoveEquipment(equip);
      foreach (var price in equip.SellingPrices.ToArray()) syncDiff.UpdateResources(price);

      return Delay().Then(d => new SellEquipmentResponse());
    }

    IEnumerable<Equipment> CreateEquipments(int count, IEnumerable<Enhancer> enhancers)
    {
      // Returning early also keeps the modulo below from dividing by a zero length.
      if (Masters.Equipments == null || !Masters.Equipments.Any()) { return Enumerable.Empty<Equipment>(); }
      var mids = Masters.Equipments.Select(eqm => eqm.Id).ToArray();

      // Choose decrements Quantity on this copy, so an enhancer fills at most as many slots as its
      // quantity.
      var tmpEnhancers = enhancers.DeepClone().ToArray();
      // The sequence is 3000000 and then 0 to 99, and each item's position becomes the equipment
      // id. For id 12 at position 13, the grade is 12 % 7 + 1 = 6 and there are 12 % 5 = 2 slots,
      // of which only the first may get an enhancer. Positions divisible by 11 get an attack
      // ability of rank 1 to 10 taken from Time.time.
      var equipment = SlayerIds()
        .Concat(Enumerable.Range(0, 100).Select(id => id))
        .Select((id, ind) =>
          new Equipment(
            ind,
            mids[id % mids.Length],
            id % 7 + 1, Enumerable.Range(0, (id % 5)).Select(slot =>
              new EnhancerSlot(
                slot == 0
                  ? Choose(tmpEnhancers)
                  : null)).ToArray(),
            (ind % 11 == 0)
              ? new EquipmentInstanceAbility(ParameterCode.Attack.Gain(2000), (int)(Time.time) % 10 + 1)
              : null
          ));

      // The last item is built at position 100, so the upgrade equipment starts at id 101.
      return equipment.Concat(DuplicatedUpgradeEquipments(equipment.Last().Id + 1));
    }

    IEnumerable<int> SlayerIds()
    {
      yield return 3000000;
    }
    IEnumerable<Equipment> DuplicatedUpgradeEquipments(int startId)
    {
      int upId = startId;
      // Two masters times grades 1 to 70 give 140 items with consecutive ids, each with three
      // empty slots; ids divisible by 11 get an ability of rank 3 to 9.
      for (int mid = 21000006; mid <= 21000007; mid++)
      {
        for (int grade = 1; grade <= 70; grade++)
        {
          yield return new Equipment(
            upId,
            mid,
            grade,
            new[] { 0, 1, 2 }.Select(id => new EnhancerSlot()).ToArray(),
            (upId % 11 == 0)
              ? new EquipmentInstanceAbility(
                  ParameterCode.Attack.NewValue(2000),
                  ((int)(Time.time) + upId) % 7 + 3
                )
              : null
          );
          upId++;
        }
      }
    }

    int? Choose(Enhancer[] enhancers)
    {
      // Half the range lies past the array, so about half the calls give null; an empty array
      // gives Next(0, 0) = 0 and also null.
      var ind = _random.Next(0, enhancers.Length * 2);
      if (ind >= enhancers.Length) { return null; }
      var e = enhancers[ind];
      if (e.Quantity > 0) { e.Quantity--; return e.Id; }
      return null;
    }

    /// <summary>
    /// Needs at least three enhancer masters, or the indexing throws IndexOutOfRangeException when
    /// enumerated. The second Select keeps the id (master, grade 1) and sets the quantity to
    /// position + 1. With 20 masters this yields items 0-2 at maximum quantity, item 3, then
    /// item 6.
    /// </summary>
    IEnumerable<Enhancer> CreateEnhancers()
    {
      var items = Masters.Enhancers.Select(master => new Enhancer(master.Id, 1, 2))
        .Select((e, ind) => new Enhancer(e.Id, ind + 1))
        .ToArray();
      yield return new Enhancer(items[0].Id, Int32.MaxValue);
      yield return new Enhancer(items[1].Id, Int32.MaxValue);
      yield return new Enhancer(items[2].Id, Int32.MaxValue);
      for (int i = 3; i < (items.Length / 5); i++) { yield return items[i]; }
      yield return new Enhancer(items[(items.Length / 5) + 2].Id, Int32.MaxValue);
    }

    IEnumerable<CraftedEquipment> CreateCraftedEquipments(int max)
    {
      var enhancerMaster = Masters.Enhancers.First();
      // Each master and grade 1 to 7 yields two items, a plain one from null and a great success
      // from the template, so each master gives 14. The query is lazy: only the items Take(max)
      // reaches are built, and each template that is built also takes an id from _newEquipmentId.
      var items = Masters.Equipments.SelectMany(m => Enumerable.Range(1, 7).SelectMany(gr =>
        new[] { null,
          new CraftedEquipment(
            new Equipment(++_newEquipmentId, m.Id, 1,
              Enumerable.Range(0, m.EnhancerSlot).Select(slotId => new EnhancerSlot()).ToArray(), null
              ),
            new Enhancer(enhancerMaster.Id, 1, 1), null, null, null, null
          )
        }.Select(ce =>
          {
            var rewards = m.GetGradeMaster(gr).CraftRewards.DeepClone();
            int? dramaId = ce?.Equipment.InstanceAbility == null ? null : (int?)331;
            var drama = Masters.GetDrama(dramaId);
            // A great success keeps the drama id only when Masters.GetDrama finds it.
            if (ce != null && drama == null) { dramaId = null; }
            return new CraftedEquipment(
              new Equipment(++_newEquipmentId, m.Id, ce?.Equipment.InstanceAbility?.Rank ?? gr, Enumerable.Range(0, m.EnhancerSlot).Select(slotId => new EnhancerSlot()).ToArray(), ce?.Equipment.InstanceAbility),
              ce?.Enhancer,
              rewards: rewards,
              acquiredDate: DateTime.Now,
              isGreatSuccess: (ce != null),
              instanceAbilityDramaMasterId: dramaId).With(Masters);
          }
        )
      ));
      foreach (var item in items.Take(max)) { yield return item; }
    }
  }
}
