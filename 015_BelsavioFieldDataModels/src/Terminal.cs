/*
 * Defines the realtime field channel over a NetworkClient, where byte op codes tell the message
 * types apart. FieldRealtimeApi subscribes to the two server notifications in its constructor and
 * keeps the subscriptions in the base Disposables. Each NotifyWholeRequest or
 * NotifyDifferenceRequest it receives is routed to an abstract handler. UpdateAsync sends an
 * UpdateRequest under op code 1. DelegateFieldRealtimeApi implements the handlers by calling the
 * delegates it was given at construction. The session token is read and written directly on the
 * client and exposed through ISessionTokenHolder.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using GeneratedCommon.Rts;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.Field.DataModels
{
	public interface IFieldRealtimeApi
	{
		Action<Belsavio.Field.DataModels.NotifyWholeRequest> NotifyWhole { get; set; }
		Action<Belsavio.Field.DataModels.NotifyDifferenceRequest> NotifyDifference { get; set; }
    	IObservable<Object> OnPush { get; }
		Task UpdateAsync(Belsavio.Field.DataModels.UpdateRequest args, CancellationToken ct);
		Task WaitConnectAsync(CancellationToken ct);
	}
}

namespace Belsavio.Field.DataModels.Client
{
	public abstract class FieldRealtimeApi : RtsApiClientBase, ISessionTokenHolder
	{
		/// <summary>
		/// These values identify messages on the wire: Update is sent, while NotifyWhole and
		/// NotifyDifference are received.
		/// </summary>
		private static class OpCode
		{
			public const Byte Update = 1;
			public const Byte NotifyWhole = 2;
			public const Byte NotifyDifference = 3;
		}
		/// <summary>
		/// Holds no token of its own, so code sharing the same client sees the same token.
		/// </summary>
		public SessionToken SessionToken { get => base.Client.SessionToken; set => base.Client.SessionToken = value; }
		protected abstract void NotifyWholeHandler(Belsavio.Field.DataModels.NotifyWholeRequest args);
		protected abstract void NotifyDifferenceHandler(Belsavio.Field.DataModels.NotifyDifferenceRequest args);
		public FieldRealtimeApi(NetworkClient client) : base(client)
		{
			// The abstract handlers are passed as method groups, so each received event goes to
			// the subclass override.
			base.Disposables.Add(client.AddEventReceivedHandler<Belsavio.Field.DataModels.NotifyWholeRequest>(OpCode.NotifyWhole, NotifyWholeHandler));
			base.Disposables.Add(client.AddEventReceivedHandler<Belsavio.Field.DataModels.NotifyDifferenceRequest>(OpCode.NotifyDifference, NotifyDifferenceHandler));
		}

		/// <summary>
		/// The default token means no cancellation; the returned task is the client's send task
		/// itself.
		/// </summary>
		public Task UpdateAsync(Belsavio.Field.DataModels.UpdateRequest args, CancellationToken ct = new CancellationToken())
		=> Client.SendAsync(OpCode.Update, args, ct);
	}

	public class DelegateFieldRealtimeApi : FieldRealtimeApi
	{
        readonly Action<Belsavio.Field.DataModels.NotifyWholeRequest> _notifyWhole;
        readonly Action<Belsavio.Field.DataModels.NotifyDifferenceRequest> _notifyDifference;
        public DelegateFieldRealtimeApi(NetworkClient client, Action<Belsavio.Field.DataModels.NotifyWholeRequest> notifyWhole, Action<Belsavio.Field.DataModels.NotifyDifferenceRequest> notifyDifference, Boolean dummy = false) : base(client)
		{
            _notifyWhole = notifyWhole;
            _notifyDifference = notifyDifference;
        }

		protected override void NotifyWholeHandler(Belsavio.Field.DataModels.NotifyWholeRequest args) 
            => _notifyWhole.Invoke(args);
		protected override void NotifyDifferenceHandler(Belsavio.Field.DataModels.NotifyDifferenceRequest args) 
            => _notifyDifference.Invoke(args);
	}
}

namespace Belsavio.Field.DataModels
{
	public interface ISessionTokenHolder
	{
		SessionToken SessionToken { get; set; }
	}
}
