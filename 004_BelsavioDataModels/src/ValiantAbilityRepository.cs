/*
 * Presents one observed valiant as a valiant ability learner. Abilities and skill learnings come
 * from the valiant in the holder, and trees come from the master read at construction. Every
 * change of the holder is signalled as an ability change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WelneLio;
using WelneLio.Inventories;
using System.Reactive.Linq;

namespace Belsavio.DataModels
{
    class ValiantAbilityRepository : IValiantAbilityLearner
    {
        ValiantMaster _master;

        public INotifyItemChangedItem<Valiant> Valiant { get; }
        /// <summary>
        /// Reads the holder's current item on each access, so it follows a replaced valiant.
        /// </summary>
        public IndexedDictionary Abilities => Valiant.Item.Abilities;

        public ValiantAbilityRepository(INotifyItemChangedItem<Valiant> valiant, MasterRepository masters)
        {
            Valiant = valiant;
            MasterRepository = masters;
            Learnings = valiant.ToInventory(v => v.Skills);
            // The master is taken once here, and Trees keeps using it even if the holder's valiant
            // changes later.
            _master = valiant.Item.Master;
        }

        public INotifyItemChangedInventory<AbilityLearning> Learnings { get; }

        public MasterRepository MasterRepository { get; }

        IEnumerable<IAbilityRepository> IAbilityLearner.Abilities
        {
            get
            {
                // The valiant itself is the learner's only ability repository.
                yield return Valiant.Item;
            }
        }

        public IEnumerable<AbilityTreeMaster> Trees => _master.Ability.Trees;

        /// <summary>
        /// Each valiant change becomes a notification with no payload.
        /// </summary>
        IObservable<Null> IAbilityLearner.AbilityChanged => Valiant.Changed.Select(_ => (Null)null);
    }
}
