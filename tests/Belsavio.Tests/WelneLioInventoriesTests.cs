/*
 * Checks two inventory behaviours. A limited view over a dictionary inventory keeps only its
 * preferred items and updates itself as the source changes. An inventory and an item holder can
 * delay their change notices: a Reset with true changes the value at once but publishes nothing
 * until the handle it returned is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.CommonTypes;
using WelneLio.Inventories;
using Xunit;

namespace Belsavio.Tests
{
    public class WelneLioInventoriesTests
    {
        [Fact]
        public void LimitedViewKeepsThePreferredItemsAndFollowsTheSource()
        {
            var source = new DictionaryInventory<IdValue<int>>(true);
            source.Reset(new[] { new IdValue<int>(1, 10), new IdValue<int>(2, 20), new IdValue<int>(3, 30) });
            // The comparer prefers larger values and the filter keeps values under 25, so of 10,
            // 20 and 30 the view holds 10 and 20.
            var view = source.Limit(2, new LimitOption<IdValue<int>>(2, Comparer<IdValue<int>>.Create((x, y) => y.Value.CompareTo(x.Value)), x => x.Value < 25));
            Assert.Equal(new[] { 10, 20 }, view.Items.Select(x => x.Value).OrderBy(x => x));

            var seen = new List<(InventoryItemChangedAction, int)>();
            view.Changed.Subscribe(x => seen.Add((x.Action, x.Item.Value)));
            // 15 is preferred over 10, so the view removes 10 and adds 15, in that order.
            source.Add(new IdValue<int>(4, 15));
            Assert.Equal(new[] { (InventoryItemChangedAction.Remove, 10), (InventoryItemChangedAction.Add, 15) }, seen);
            // Removing id 2, whose value is 20, frees a place, and 10 is taken back in.
            source.Remove(new Identity(2));
            Assert.Equal(new[] { 10, 15 }, view.Items.Select(x => x.Value).OrderBy(x => x));
        }

        [Fact]
        public void DelayedChangesArePublishedWhenDisposed()
        {
            var inventory = new DictionaryInventory<IdValue<int>>(false);
            var holder = new ItemHolder<int>(true);
            var seen = new List<object>();
            inventory.Changed.Subscribe(x => seen.Add(x.Action));
            holder.Changed.Subscribe(x => seen.Add(x.Item));

            // Both values change at once, but no notice is published yet.
            var pending = new[] { inventory.Reset(new[] { new IdValue<int>(1, 10) }, true), ((IChangeable<int>)holder).Reset(5, true) };
            Assert.Empty(seen);
            Assert.Equal((10, 5), (inventory.GetItem(1).Value, holder.Item));
            foreach (var x in pending) { x.Dispose(); }
            // Notices come out in disposal order: the inventory's Reset, then the holder's new
            // item.
            Assert.Equal(new object[] { InventoryItemChangedAction.Reset, 5 }, seen);

            // Change updates id 1 to 11 and brings in id 2 with 20.
            inventory.Change(new[] { new IdValue<int>(1, 11), new IdValue<int>(2, 20) });
            Assert.Equal(new[] { 11, 20 }, inventory.Items.Select(x => x.Value).OrderBy(x => x));
        }
    }
}
