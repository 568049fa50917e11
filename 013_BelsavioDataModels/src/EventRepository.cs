/*
 * Keeps a private war event inventory made of the parent's war events plus events built from
 * active ranking events. The constructor seeds it from the parent, merges ranking-derived events,
 * then subscribes to changes of both parent inventories. Each change re-runs UpdateWarEvents,
 * which adds a time-attack event for each active time-attack ranking event and removes derived
 * events whose ranking event is gone. Derived events are told apart by negative ids.
 */
using System;
using System.Linq;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;

namespace Belsavio.DataModels {
    public class EventRepository
    {
        #region Parent

        private readonly SyncRepository _parent;

        internal EventRepository(SyncRepository parent)
        {
            _parent = parent;
            // The seed must come before UpdateWarEvents so that derived events are added on top of
            // the parent's events.
            _warEvents. Reset (parent.WarEvents.Items);
            UpdateWarEvents();
            
            parent.RankingEventOutlines.Changed.Subscribe(_ => UpdateWarEvents());

            parent.WarEvents.Changed.Subscribe(
                e =>
                {
                    // The parent's change is applied first; derived events are then rebuilt,
                    // because applying it can touch them.
                    _warEvents.Change(e);
                    UpdateWarEvents();
                }
            );
        }

        #endregion
        
        public SyncTime Time => _parent.Time;
        public INotifyItemChangedInventory<RankingEventOutline> RankingEventOutlines => _parent.RankingEventOutlines;
        private DictionaryInventory<WarEvent> _warEvents =
            new DictionaryInventory<WarEvent>(true);
 
        public INotifyItemChangedInventory<WarEvent> WarEvents => _warEvents ;

        private void UpdateWarEvents()
        {
            var warRankingEvents = RankingEventOutlines
                .Items
                .Where(x => x.EventType != null && !x.IsExpired(_parent.Time))
                .ToArray();
            
            if (warRankingEvents.Any())
            {
                foreach (var x in warRankingEvents)
                    switch (x.EventType.Value)
                    {
                        case RankingEventType.TimeAttackFieldBoss:
                        {
                            var timeAttack = new WarEventTimeAttack(
                                id: -x.Id,
                                startDate: x.StartDate,
                                endDate: x.EndDate,
                                isVisible: true,
                                description: x.Description,
                                fieldBgmName: null,
                                imageId: x.ImageId,
                                rankingEventSlotId: x.SlotId,
                                rankingEventEventId: x.EventId);

                            timeAttack.SetRepository(_parent);
                            _warEvents.Add(timeAttack);
                            break;
                        }
                    }
            }

            // Any negative-id event whose ranking event is no longer active is removed. For
            // example, once ranking event 5 expires, -5 is dropped. Negative-id events seeded from
            // the parent are removed as well.
            var oldIds = _warEvents.Items
                .Where(x => x.Id < 0)
                .Select(x => x.Id)
                .ToArray();

            foreach (var oldId in oldIds)
                if (!warRankingEvents.Any(x => -x.Id == oldId))
                    _warEvents.Remove(oldId.ToIdentity());
        }
        
        #region LightMode

        /// <summary>
        /// The holder matches on the LightMode discriminator, not on an id.
        /// </summary>
        public InventoryItemHolder<WarEvent> GetWarEventLightModeHolder() =>
            InventoryItemHolder.GetItemHolder(WarEvents, e => e.Discriminator == WarEventType.LightMode);

        #endregion
	    
        #region Universal War

        /// <summary>
        /// True while any war event, parent-supplied or derived, has the Universe discriminator.
        /// </summary>
        public bool IsUniversalWar =>
	        WarEvents.Items.Any(x => x.Discriminator == WarEventType.Universe);

        #endregion
    }
}
