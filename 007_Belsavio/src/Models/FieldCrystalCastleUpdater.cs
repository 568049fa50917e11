/*
 * Tracks one crystal castle at a fixed field position and republishes its latest state through
 * Changed. A realtime handler started in the constructor delivers difference and whole-state
 * notifications, and each is filtered to the castle at Detail's position. A whole-state sync
 * without a live castle publishes null and clears Detail. After that, both handlers return early
 * and nothing more is emitted.
 */
using System;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using SystemAsync;
using IAsyncDisposable = SystemAsync.IAsyncDisposable;

namespace Belsavio.Models
{
    public class FieldCrystalCastleUpdater : IAsyncDisposable
    {
        private FieldDetailCrystalCastle Detail { get; set; }
        private readonly FieldRealtimeApiHandler _handler;
        
        /// <summary>
        /// A plain Subject keeps no history, so subscribers receive only changes published after
        /// they subscribe.
        /// </summary>
        private Subject<FieldDetailCrystalCastle> _changed = new Subject<FieldDetailCrystalCastle>();
        public IObservable<FieldDetailCrystalCastle> Changed => _changed;

        public FieldCrystalCastleUpdater(IFieldRealtimeApi api,
            FieldDetailCrystalCastle crystalCastleDetail,
            SyncRepository repository, MasterRepository masters)
        {
            Detail = crystalCastleDetail;
            _handler = new FieldRealtimeApiHandler(api, OnDifference, OnWhole, repository, masters);
            // The initial whole update is not awaited, so Changed can fire after construction
            // returns; subscribing late can miss it.
            _handler.UpdateAsync(Detail.Position, true).FireAndForget();
        }

        private void OnDifference(NotifyDifferenceRequest request)
        {
            if (Detail == null) return;
            // Matched by position and type; anything else at that position is ignored. A destroyed
            // castle leaves Detail and subscribers unchanged here.
            var detail = request.AddedImmovables.FirstOrDefault(x => x.Position == Detail.Position && x.Discriminator == FieldDetailType.CrystalCastle);
            // A difference that lacks this castle leaves Detail unchanged rather than clearing it.
            if (detail != null)
            {
                var crystalCastleDetail = (FieldDetailCrystalCastle)detail;
                if (crystalCastleDetail.GetCrystalCastleActual() != null)
                {
                    Change(crystalCastleDetail);
                }
                else
                {
                    // ignoring destroyed crystal castle
                }
            }
        }

        private void OnWhole(NotifyWholeRequest request)
        {
            if (Detail == null) return;
            var target = GetTarget(request.SyncResult.Immovables);
            if (target != null) Change(target);
            else Change(null);
        }

        private FieldDetailCrystalCastle GetTarget(System.Collections.Generic.IEnumerable<FieldDetail> details)
        {
            // The discriminator check ensures the cast matches the castle type. A castle whose
            // actual data is null counts as absent.
            var detailTyped = (FieldDetailCrystalCastle)details.FirstOrDefault(x => x.Position == Detail.Position && x.Discriminator == FieldDetailType.CrystalCastle);
            if (detailTyped != null && detailTyped.GetCrystalCastleActual() != null) return detailTyped;
            else return null;
        }

        /// <summary>
        /// Passing null clears Detail, which permanently stops OnDifference and OnWhole from doing
        /// anything.
        /// </summary>
        private void Change(FieldDetailCrystalCastle crystalCastleDetail)
        {
            Detail = crystalCastleDetail;
            _changed.OnNext(crystalCastleDetail);
        }

        /// <summary>
        /// Disposes only the realtime handler; Changed is never completed here.
        /// </summary>
        public Task DisposeAsync() => _handler.DisposeAsync();
    }
}
