/*
 * SoldierCreation ties one soldier master to the inventory holder for that master id in the
 * repository's Soldiers. It reports the held quantity, builds dummy soldiers through the
 * repository, and checks the master's research requirements.
 */
using WelneLio.Inventories;
using System;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public class SoldierCreation
    {
        SoldierRepositoryBase _repository;

        public InventoryItemHolder<Soldier> Soldier { get; }
        public SoldierMaster Master { get; }
        /// <summary>
        /// A holder with no item counts as zero soldiers.
        /// </summary>
        public long Quantity => Soldier.Item?.Quantity ?? 0;

        public Soldier New(long quantity) => _repository.CreateDummySoldier(Master.Id, quantity);

        internal SoldierCreation(SoldierRepositoryBase repository, SoldierMaster master)
        {
            _repository = repository;

            Soldier = repository.Soldiers.GetItemHolder(master.Id);
            Master = master;
        }

        public IEnumerable<AbilityNodeMaster> GetAbilityNodeMasters()
        {
            // No conditions means no research nodes are listed.
            if (Master.RequiredConditions == null)
                yield break;

            foreach(var item in Master.RequiredConditions)
                yield return _repository.RequiredRepository.ResearchRepository.GetNodeMaster(item.TreeId.GetValueOrDefault(), item.NodeId);
        }

        public bool IsUnlocked
        {
            get
            {
                if (Master.RequiredConditions == null)
                    return true;

                // Every required node must be at max grade; an empty array counts as unlocked.
                return Array.TrueForAll(Master.RequiredConditions, x => _repository.RequiredRepository.ResearchRepository.IsMaxGrade(x.TreeId.GetValueOrDefault(), x.NodeId));
            }
        }
    }
}
