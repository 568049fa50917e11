/*
 * Adapts FieldRealtimeApi's push handlers: each whole or difference push is first published on
 * OnPush and then passed to the matching callback, if one is set. WaitConnectAsync meets the
 * interface by delegating to the base.
 */
using System;
using GeneratedCommon;
using Belsavio.Field.DataModels.Client;
using GeneratedCommon.Rts;
using System.Threading;
using System.Threading.Tasks;
using System.Reactive.Subjects;
using Belsavio.DataModels;

namespace Belsavio.Field.DataModels
{
    public class PropertyFieldRealtimeApi : FieldRealtimeApi, IFieldRealtimeApi
    {
        private Subject<object> _onPush = new Subject<object>();

        public PropertyFieldRealtimeApi(NetworkClient client) : base(client)
        {
        }

        public Action<NotifyWholeRequest> NotifyWhole { get; set; }

        public Action<NotifyDifferenceRequest> NotifyDifference { get; set; }

        protected override void NotifyWholeHandler(NotifyWholeRequest args)
        {
            // OnPush subscribers see each push before the callback runs, and an unset callback is
            // skipped.
            _onPush.OnNext(args);
            NotifyWhole?.Invoke(args);
        }

        protected override void NotifyDifferenceHandler(NotifyDifferenceRequest args)
        {
            _onPush.OnNext(args);
            NotifyDifference?.Invoke(args);
        }

        public IObservable<object> OnPush => _onPush;

        Task IFieldRealtimeApi.WaitConnectAsync(CancellationToken ct)
        {
            return base.WaitConnectAsync(ct);
        }
    }
}
