/*
 * Reads the player's current points and recoverable resources from the parent SyncRepository.
 * CurrentRepository forwards the parent's inventories, and the extension classes build item
 * holders by parameter code and derive values from a RecoverableValue and the time elapsed on the
 * resource set: current amount, hourly gain, capacity, recovery time, affordability and how many
 * additions still fit. Missing codes fall back to zero, TimeSpan.Zero or a fresh zero-valued
 * point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class CurrentNotifyItemChangedExtensions
    {
        /// <summary>
        /// The holder is built from a predicate on Code, so matching is by parameter code rather
        /// than by inventory key.
        /// </summary>
        public static InventoryItemHolder<ParameterIndexedValue> GetItemHolder(
            this INotifyItemChangedInventory<ParameterIndexedValue> i, ParameterCode code) =>
            InventoryItemHolder.GetItemHolder(i, x => x.Code == code);

        public static InventoryItemHolder<ParameterIndexedValue> ChargeCoinHolder(
            this INotifyItemChangedInventory<ParameterIndexedValue> i) => i.GetItemHolder(ParameterCode.ChargeCoin);
        
        public static InventoryItemHolder<ParameterIndexedValue> LoyaltyPointHolder(
            this INotifyItemChangedInventory<ParameterIndexedValue> i) => i.GetItemHolder(ParameterCode.Loyalty);

        /// <summary>
        /// The getter is re-run on the current set, so the holder follows replacements of the set;
        /// First throws when the set has no value with the code.
        /// </summary>
        public static InventoryItemHolder<RecoverableValue> GetItemHolder(
            this INotifyItemChangedItem<RecoverableValueSet> i, ParameterCode code) =>
            InventoryItemHolder.GetItemHolder(i, () => i.Item.Items.First(x => x.Code == code));

        public static InventoryItemHolder<ParameterIndexedValue> CommonMedalHolder(
            this INotifyItemChangedInventory<ParameterIndexedValue> i) => i.GetItemHolder(ParameterCode.CommonMedal);

        public static InventoryItemHolder<ParameterIndexedValue> RareMedalHolder(
            this INotifyItemChangedInventory<ParameterIndexedValue> i) => i.GetItemHolder(ParameterCode.RareMedal);

        public static InventoryItemHolder<ParameterIndexedValue> SuperRareMedalHolder(
            this INotifyItemChangedInventory<ParameterIndexedValue> i) => i.GetItemHolder(ParameterCode.SuperRareMedal);
    }

    internal class CurrentRepository : ICurrentRepository
    {
        private readonly SyncRepository _parent;

        internal CurrentRepository(SyncRepository parent)
        {
            _parent = parent;
        }

        public INotifyItemChangedItem<RecoverableValueSet> Resources => _parent.Resources;
        public INotifyItemChangedInventory<ParameterIndexedValue> Points => _parent.Points;
        public INotifyItemChangedItem<long> VipPoint => _parent.VipPoint;
        public SyncTime Time => _parent.Time;

        /// <summary>
        /// Each change of the resource set is reduced to a null signal, so subscribers learn only
        /// that something changed, not what.
        /// </summary>
        public IObservable<Null> ResourceChanged =>
            _parent.Resources.Changed.Select(x => (Null) null);

        /// <summary>
        /// The code is ignored: every code yields the same whole resource set, from which callers
        /// pick a value by code.
        /// </summary>
        public RecoverableValueSet GetResources(ParameterCode code) => _parent.Resources.Item;
    }

    public static class CurrentRepositoryExtensions
    {
        private static TimeSpan Elapsed(this ICurrentRepository repository, ParameterCode pc)
        {
            return repository.GetResources(pc).ElapsedTimeSpan;
        }

        private static ParameterIndexedValue GetItem(this IInventory<ParameterIndexedValue> inventory, ParameterCode id)
        {
            return inventory.GetItem(id.ToIdentity());
        }

        public static ParameterIndexedValue GetPointItem(this ICurrentRepository repository, ParameterCode pc)
        {
            // A code absent from the points inventory yields a new ParameterIndexedValue of 0
            // rather than null, so callers never check for null.
            return repository.Points.GetItem(pc) ?? new ParameterIndexedValue(pc, 0);
        }

        public static long GetCurrentPoint(this ICurrentRepository repository, ParameterCode pc)
        {
            var iv = repository.GetPointItem(pc);
            return iv.Value;
        }

        internal static void SetCurrentPoint(this ICurrentRepository repository, ParameterCode pc, long value)
        {
            var iv = repository.GetPointItem(pc);
            iv.Value = value;
        }

        public static RecoverableValue GetRecoverableValue(this ICurrentRepository repository, ParameterCode pc)
        {
            return repository.GetResources(pc).GetItem(pc);
        }

        public static long GetCurrentIncrement(this ICurrentRepository repository, ParameterCode pc)
        {
            var rv = repository.GetRecoverableValue(pc);
            // The current amount comes from the RecoverableValue and the elapsed time stored on
            // the resource set; a code with no value counts as 0.
            return rv == null ? 0 : rv.GetCurrent(repository.Elapsed(pc));
        }

        private static IEnumerable<ParameterIndexedValue> GetCurrentIncrement(
            this ICurrentRepository repository, IEnumerable<ParameterCode> codes) =>
            codes.Select(c => new ParameterIndexedValue(c, repository.GetCurrentIncrement(c)));

        /// <summary>
        /// Each resource type becomes a ParameterCode and is paired with its current amount; the
        /// sequence is lazy, so amounts are read when it is enumerated.
        /// </summary>
        public static IEnumerable<ParameterIndexedValue> GetCurrentIncrement(
            this ICurrentRepository repository, IEnumerable<ResourceType> codes) =>
            repository.GetCurrentIncrement(codes.Select(x => new ParameterCode(x)));
        
        public static int GetHourlyIncrement(this ICurrentRepository repository, ParameterCode pc)
        {
            var rv = repository.GetRecoverableValue(pc);
            return rv == null ? 0 : rv.GetHourlyIncrement();
        }


        public static int GetCapacity(this ICurrentRepository repository, ParameterCode pc)
        {
            var rv = repository.GetRecoverableValue(pc);
            return rv?.Capacity ?? 0;
        }

        public static int GetCapacity(this ICurrentRepository repository, ResourceType i)
        {
            return repository.GetCapacity(new ParameterCode(i));
        }

        public static TimeSpan GetRecoveryTime(this ICurrentRepository repository, ParameterCode pc)
        {
            var rv = repository.GetRecoverableValue(pc);
            // A code with no recoverable value needs no recovery time, so TimeSpan.Zero is
            // returned.
            return rv == null ? TimeSpan.Zero : rv.GetRecoveryTime(repository.Elapsed(pc));
        }

        public static bool HasEnough(this ICurrentRepository repository, ParameterIndexedValue required)
        {
            // The requirement's resource type is cast to a ParameterCode and its current amount
            // compared, so equal amounts count as enough.
            var available = repository.GetCurrentIncrement((ParameterCode) required.Index.ResourceType);
            return required.Value <= available;
        }

        public static bool HasEnough(this ICurrentRepository repository, IEnumerable<ParameterIndexedValue> required)
        {
            // All returns true for an empty sequence, so no requirements means the player always
            // has enough.
            return required.EmptyIfNull().All(repository.HasEnough);
        }

        public static long GetUsableCount(
            this ICurrentRepository repository, ResourceType type, long addedValue)
        {
            var current = repository.GetCurrentIncrement((ParameterCode) type);
            // Headroom is the global resource maximum minus the current amount, divided by
            // addedValue with truncation; addedValue must be non-zero. For example, maximum 1000,
            // current 250, addedValue 300 gives 750 / 300 = 2. A current amount above the maximum
            // gives 0.
            var remind = RecoverableValueSet.MaxResourceValue - current;
            return remind < 0 ? 0 : remind / addedValue;
        }

        public static long GetUsableCount(
            this ICurrentRepository repository, ConstantIncrementIndex ConstantIncrementIndex, long addedValue)
        {
            var current = repository.GetCurrentIncrement((ParameterCode) ConstantIncrementIndex);
            // Headroom here is the code's own capacity, and one more use is allowed than fits. For
            // example, capacity 100, current 40, addedValue 30 gives 60 / 30 + 1 = 3; headroom of
            // exactly 0 still gives 1.
            var remind = repository.GetCapacity(new ParameterCode(ConstantIncrementIndex)) - current;
            return remind < 0 ? 0 : remind / addedValue + 1;
        }
    }
}
