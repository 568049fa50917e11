/*
 * Serves consumables from the parent repository's inventory, matched to the consumable master
 * list. GetConsumables chooses among owned items only, owned items plus for-sale masters, or every
 * master, filling gaps with new Consumable objects built from the master. It is an iterator, so
 * all checks and exceptions happen while the caller enumerates, not when the method is called.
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

        public CityAbility CityAbility => _parent.CityAbility;
        public IEnumerable<ConsumableMaster> ConsumableMasters => _parent.Masters.Consumables;
        public INotifyItemChangedInventory<Consumable> Consumables => _parent.Consumables;

        public IEnumerable<Consumable> GetConsumables(ConsumableExtractType extractType)
        {
            switch (extractType)
            {
                case ConsumableExtractType.Inventory:
                {
                    // Every owned item must resolve to a master: the first one with a null
                    // ConsumableMaster stops the enumeration with KeyNotFoundException, after the
                    // earlier items were already yielded.
                    foreach (var consumable in Consumables.GetItems(0))
                    {
                        if (consumable.ConsumableMaster == null)
                            throw new KeyNotFoundException(
                                $"consumable master not found masterId:{consumable.MasterId}");

                        yield return consumable;
                    }
                    break;
                }
                case ConsumableExtractType.InventoryOrForSale:
                {
                    foreach (var master in ConsumableMasters)
                    {
                        // An owned consumable is preferred; a master that is for sale but not
                        // owned gets a fresh Consumable, and a master neither owned nor for sale
                        // is skipped. For example, an unowned for-sale master yields a new object,
                        // an unowned non-sale one yields nothing.
                        var consumable = Consumables.GetItem(master.Id.ToIdentity());
                        if (master.Info.ForSale)
                            consumable = consumable ?? new Consumable(master);

                        if (consumable != null) yield return consumable;
                    }
                    break;
                }
                case ConsumableExtractType.All:
                {
                    foreach (var master in ConsumableMasters)
                    {
                        var relationship = Consumables.GetItem(master.Id.ToIdentity());
                        // Yields exactly one consumable per master, in master order, using the
                        // owned item when present.
                        yield return relationship ?? new Consumable(master);
                    }
                    break;
                }
                default:
                    // An unhandled enum value throws only when enumeration starts, not at the
                    // call.
                    throw new Exception("未対応" + extractType);
            }
        }

        public Consumable GetConsumable(int masterId) => Consumables.GetItem(masterId.ToIdentity());
    }
}
