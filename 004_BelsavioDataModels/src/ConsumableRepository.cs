/*
 * Exposes consumables by reading the shared SyncRepository parent on every access, so it holds no
 * state of its own. GetConsumables combines the parent's master list with its inventory under one
 * of three extract modes, building placeholder Consumable objects from masters where the inventory
 * has no entry.
 */
using System;
using System.Collections.Generic;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    internal class ConsumableRepository : IConsumableRepository
    {
        private readonly SyncRepository _parent;

        internal ConsumableRepository(SyncRepository parent)
        {
            _parent = parent;
        }

        public CityAbility CityAbility { get { return _parent.CityAbility; } }

        public IEnumerable<ConsumableMaster> ConsumableMasters { get { return _parent.Masters.Consumables; } }
        public INotifyItemChangedInventory<Consumable> Consumables { get { return _parent.Consumables; } }

        public IEnumerable<Consumable> GetConsumables(ConsumableExtractType extractType)
        {
            switch (extractType)
            {
                case ConsumableExtractType.Inventory:
                    // Only owned items from GetItems(0) are enumerated. An item whose master did
                    // not resolve ends the enumeration with KeyNotFoundException, after the
                    // earlier items were already yielded.
                    foreach (var consumable in Consumables.GetItems(0))
                    {
                        if (consumable.ConsumableMaster == null)
                            throw new KeyNotFoundException("consumable master not found masterId:" + consumable.MasterId);

                        yield return consumable;
                    }
                    break;
                case ConsumableExtractType.InventoryOrForSale:
                    foreach (var master in ConsumableMasters)
                    {
                        var item = Consumables.GetItem(master.Id);
                        // Masters are walked in master order. An owned item is always yielded, but
                        // a missing one is created only when its master is for sale, so masters
                        // that are neither owned nor for sale are skipped.
                        if (master.Info.ForSale)
                            item = item ?? new Consumable(master);

                        if (item != null)
                            yield return item;
                    }
                    break;
                case ConsumableExtractType.All:
                    foreach (var master in ConsumableMasters)
                    {
                        var item = Consumables.GetItem(master.Id);
                        // Every master yields exactly one entry, falling back to a new Consumable
                        // built from the master when the inventory returns null.
                        yield return item ?? new Consumable(master);
                    }
                    break;
                default:
                    // Because this is inside an iterator, the exception surfaces when the result
                    // is enumerated, not when GetConsumables is called.
                    throw new Exception("未対応" + extractType);
            }
        }

        public Consumable GetConsumable(int masterId)
        {
            return Consumables.GetItem(masterId);
        }
    }
}
