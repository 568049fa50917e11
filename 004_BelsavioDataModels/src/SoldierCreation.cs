/*
 * Pairs one soldier master with the inventory slot holding that soldier type, creates stand-alone
 * soldiers through the repository, and decides whether the type is unlocked from the ability-tree
 * nodes its master requires.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class SoldierCreation
    {
        public WelneLio.Inventories.InventoryItemHolder<Soldier> Soldier { get; }
        public SoldierMaster Master { get; }
        /// <summary>
        /// Reads 0 when the holder currently has no item.
        /// </summary>
        public long Quantity => this.Soldier.Item?.Quantity ?? 0;

        SoldierRepositoryBase _repository;
        AbilityLearningRepository _abilityRepository;

        public Soldier New(long quantity) => this._repository.CreateDummySoldier(Master.Id, quantity);

        internal SoldierCreation(SoldierRepositoryBase repository, SoldierMaster master)
        {
            _repository = repository;
            this.Soldier = repository.Soldiers.GetItemHolder(master.Id);
            this.Master = master;
            _abilityRepository = new AbilityLearningRepository(repository.CityAbility);
        }

        /// <summary>
        /// Lazy sequence that yields nothing when RequiredConditions is null; TreeId.Value throws
        /// if a condition has no tree id.
        /// </summary>
        public IEnumerable<AbilityLearningNode> GetAbilityNodes()
        {
            if (Master.RequiredConditions != null)
            {
                foreach (var request in Master.RequiredConditions)
                {
                    var node = _abilityRepository.GetNode(request.TreeId.Value, request.NodeId);
                    yield return node;
                }
            }
        }

        public bool IsUnlocked
        {
            get
            {
                var nodes = GetAbilityNodes().ToArray();
                // Unlocked when there are no required nodes or when every required node has
                // reached its maximum grade.
                return nodes.Any() ? nodes.All(n => n.Info.IsMaxGrade) : true;
            }
        }
    }
}
