/*
 * Adds convenience overloads to ITimeAttackEventApi that take the slot and event ids as separate
 * arguments, wrap them in the matching request object and pass it on with the cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public static class ITimeAttackEventApiExtensions
	{
		/// <summary>
		/// Both ids default to 0 when omitted, so a bare call still sends a request, with zeros in
		/// both fields.
		/// </summary>
		public static Task<GetTimeAttackEventResponse> GetTimeAttackEventAsync(this ITimeAttackEventApi api, Int32 rankingEventSlotId = default(Int32), Int32 rankingEventEventId = default(Int32), CancellationToken ct = default(CancellationToken))
		{
			return api.GetTimeAttackEventAsync(new GetTimeAttackEventRequest(rankingEventSlotId, rankingEventEventId), ct);
		}

		public static Task<SummonTimeAttackFieldBossResponse> SummonTimeAttackFieldBossAsync(this ITimeAttackEventApi api, Int32 rankingEventSlotId = default(Int32), Int32 rankingEventEventId = default(Int32), CancellationToken ct = default(CancellationToken))
		{
			return api.SummonTimeAttackFieldBossAsync(new SummonTimeAttackFieldBossRequest(rankingEventSlotId, rankingEventEventId), ct);
		}
	}
}
