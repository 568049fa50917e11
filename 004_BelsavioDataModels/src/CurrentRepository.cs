/*
 * Read-only view of the parent SyncRepository's current resources, points, VIP point and sync
 * time. Each member forwards to the parent on access, so values always reflect the parent's
 * current state.
 */
using System;
using System.Reactive.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    internal class CurrentRepository : ICurrentRepository
    {
        private readonly SyncRepository _parent;

        internal CurrentRepository(SyncRepository parent)
        {
            _parent = parent;
        }

        public INotifyItemChangedItem<RecoverableValueSet> Resources { get { return _parent.Resources; } }
        public INotifyItemChangedInventory<ParameterIndexedValue> Points { get { return _parent.Points; } }
        public INotifyItemChangedItem<long> VipPoint { get { return _parent.VipPoint; } }
        public SyncTime Time { get { return _parent.Time; } }

        public IObservable<Null> ResourceChanged
        {
            get
            {
                // Subscribers learn only that the resource set changed. Each notification's
                // payload is discarded and replaced with a null Null.
                return _parent.Resources.Changed.Select(x => (Null)null);
            }
        }

        public RecoverableValueSet GetResources(ParameterCode code)
        {
            // basicは固定で必ず持っている前提
            return _parent.Resources.Item;
        }
    }
}
