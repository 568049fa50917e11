/*
 * Turns a held Valiant's current value and its later changes into a stream of only those values
 * whose Level is higher than the value before.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.Models
{
    internal class ValiantLeveledUp
    {
        public IObservable<Valiant> LeveledUp { get; }

        public ValiantLeveledUp(InventoryItemHolder<Valiant> valiant)
        {
            // Emitting the current item first gives the first change something to compare with;
            // Buffer(2, 1) pairs neighbours, and a null predecessor counts as level 1.
            LeveledUp = Observable.Create<Valiant>(e => {
                    e.OnNext(valiant.Item);
                    return valiant.Changed.Subscribe(v => e.OnNext(v.Item));
                })
                .Buffer(2, 1)        
                .Where(x => (x.First()?.Level ?? 1) < x.Last().Level)
                .Select(x => x.Last());
        }
    }
}
