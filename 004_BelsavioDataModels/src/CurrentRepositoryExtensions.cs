/*
 * Reads a player's stored points and recoverable resources from an ICurrentRepository. Recoverable
 * amounts are computed, not stored: each query finds the RecoverableValue for a code and evaluates
 * it at the elapsed time of that code's resource group. Most readers return zero, or
 * TimeSpan.Zero, when the code has no recoverable value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public static class CurrentRepositoryExtensions
    {
        static TimeSpan Elapsed(this ICurrentRepository repository, ParameterCode pc) => repository.GetResources(pc).ElapsedTimeSpan;

        static ParameterIndexedValue GetItem(this IInventory<ParameterIndexedValue> inventory, ParameterCode id) => inventory.GetItem(new Identity(id));

        /// <summary>
        /// When Points has no item for the code, a new item with value 0 is returned. It is not
        /// added to Points, so setting its Value does not persist.
        /// </summary>
        public static ParameterIndexedValue GetPointItem(this ICurrentRepository repository, ParameterCode pc) => GetItem(repository.Points, pc) ?? new ParameterIndexedValue(pc, 0);
        public static long GetCurrentPoint(this ICurrentRepository repository, ParameterCode pc)
        {
            var item = repository.GetPointItem(pc);
            return item.Value;
        }

        internal static void SetCurrentPoint(this ICurrentRepository repository, ParameterCode pc, long value)
        {
            var item = repository.GetPointItem(pc);
            item.Value = value;
        }

        public static RecoverableValue GetRecoverableValue(this ICurrentRepository repository, ParameterCode pc)
            => repository.GetResources(pc).GetItem(pc);


        public static long GetCurrentIncrement(this ICurrentRepository repository, ParameterCode pc)
        {
            var r = repository.GetRecoverableValue(pc);
            // Evaluates the recovered amount at the elapsed time of pc's resource group. Returns 0
            // when pc has no recoverable value.
            return r == null ? 0 : r.GetCurrent(repository.Elapsed(pc));
        }

        static IEnumerable<ParameterIndexedValue> GetCurrentIncrement(this ICurrentRepository repository, IEnumerable<ParameterCode> codes) => codes.Select(c => new ParameterIndexedValue(c, repository.GetCurrentIncrement(c)));
        public static IEnumerable<ParameterIndexedValue> GetCurrentIncrement(this ICurrentRepository repository, IEnumerable<ResourceType> codes) => repository.GetCurrentIncrement(codes.Select(x => new ParameterCode(x)));

        public static int GetHourlyIncrement(this ICurrentRepository repository, ParameterCode pc)
        {
            var r = repository.GetRecoverableValue(pc);
            return r == null ? 0 : r.GetHourlyIncrement();
        }

        public static int GetCapacity(this ICurrentRepository repository, ParameterCode pc)
        {
            var r = repository.GetRecoverableValue(pc);
            return r?.Capacity ?? 0;
        }

        public static int GetCapacity(this ICurrentRepository repository, ResourceType i) => repository.GetCapacity(new ParameterCode(i));


        public static TimeSpan GetRecoveryTime(this ICurrentRepository repository, ParameterCode pc)
        {
            var r = repository.GetRecoverableValue(pc);
            return r == null ? TimeSpan.Zero : r.GetRecoveryTime(repository.Elapsed(pc));
        }

        public static bool HasEnough(this ICurrentRepository repository, ParameterIndexedValue required)
        {
            // Only the resource type of the required index is used. An equal amount counts as
            // enough.
            var current = repository.GetCurrentIncrement((ParameterCode)required.Index.ResourceType);
            return required.Value <= current;
        }

        /// <summary>
        /// A null or empty list counts as enough, because All is true when there are no items.
        /// </summary>
        public static bool HasEnough(this ICurrentRepository repository, IEnumerable<ParameterIndexedValue> required) => required.EmptyIfNull().All(x => repository.HasEnough(x));


        public static long GetUsableCount(this ICurrentRepository repository, ResourceType type, long addedValue)
        {
            // Takes the headroom under the fixed ceiling 999999999999 and integer-divides it by
            // addedValue, which must not be zero. Example: a current amount of 999999999000 with
            // an addedValue of 300 gives 999 / 300 = 3.
            var current = repository.GetCurrentIncrement((ParameterCode)type);
            var remain = 999999999999 - current;

            if (remain < 0) return 0;

            return remain / addedValue;
        }

        public static long GetUsableCount(this ICurrentRepository repository, ConstantIncrementIndex ConstantIncrementIndex, long addedValue)
        {
            // Here the headroom is measured against the capacity, and one is added to the
            // quotient. Example: capacity 100, current 90 and addedValue 20 give 10 / 20 + 1 = 1.
            var current = repository.GetCurrentIncrement((ParameterCode)ConstantIncrementIndex);
            var remain = repository.GetCapacity(new ParameterCode(ConstantIncrementIndex)) - current;

            if (remain < 0) return 0;

            return (remain / addedValue) + 1;
        }
    }
}
