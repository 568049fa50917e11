/*
 * Field map helpers for IFieldApi. Every method gathers its optional arguments into the matching
 * request object in parameter order and returns the task from the overload that takes the request
 * and a cancellation token. Positions are PositionIndex values that take their default when
 * omitted, and world ids are nullable so they can be left unset.
 */
using System;
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IFieldApiExtensions
    {
        /// <summary>
        /// halfWidth is passed alongside position and defaults to 0.
        /// </summary>
        public static Task<GetFieldDetailsResponse> GetFieldDetailsAsync(this IFieldApi api, PositionIndex position = default(PositionIndex), int halfWidth = default(int), CancellationToken ct = default(CancellationToken)) => api.GetFieldDetailsAsync(new GetFieldDetailsRequest(position, halfWidth), ct);

        /// <summary>
        /// valiantId is nullable, while the march type defaults to MarchType.Go.
        /// </summary>
        public static Task<MarchResponse> MarchAsync(this IFieldApi api, int? valiantId = null, Soldier[] soldiers = null, PositionIndex destination = default(PositionIndex), MarchType type = MarchType.Go, CancellationToken ct = default(CancellationToken)) => api.MarchAsync(new MarchRequest(valiantId, soldiers, destination, type), ct);

        /// <summary>
        /// Unlike MarchAsync, this takes several valiant ids and no soldier array; withAdditional
        /// defaults to false.
        /// </summary>
        public static Task<MarchFieldBossResponse> MarchFieldBossAsync(this IFieldApi api, int[] valiantIds = null, PositionIndex destination = default(PositionIndex), bool withAdditional = default(bool), CancellationToken ct = default(CancellationToken)) => api.MarchFieldBossAsync(new MarchFieldBossRequest(valiantIds, destination, withAdditional), ct);

        public static Task<ScoutResponse> ScoutAsync(this IFieldApi api, PositionIndex destination = default(PositionIndex), CancellationToken ct = default(CancellationToken)) => api.ScoutAsync(new ScoutRequest(destination), ct);

        public static Task<GetFieldBossAdditionalInfoResponse> GetFieldBossAdditionalInfoAsync(this IFieldApi api, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.GetFieldBossAdditionalInfoAsync(new GetFieldBossAdditionalInfoRequest(id), ct);

        /// <summary>
        /// id and type fall back to plain value defaults, so only worldId can be sent as null.
        /// </summary>
        public static Task<GetFieldBossAttackRankingsResponse> GetFieldBossAttackRankingsAsync(this IFieldApi api, int? worldId = null, int id = default(int), RankingTarget type = default(RankingTarget), CancellationToken ct = default(CancellationToken)) => api.GetFieldBossAttackRankingsAsync(new GetFieldBossAttackRankingsRequest(worldId, id, type), ct);

        /// <summary>
        /// message may be null, and the call returns no response data.
        /// </summary>
        public static Task<Null> RequestFieldBossHelpAsync(this IFieldApi api, int id = default(int), string message = null, CancellationToken ct = default(CancellationToken)) => api.RequestFieldBossHelpAsync(new RequestFieldBossHelpRequest(id, message), ct);

        public static Task<GetFieldServerUrlResponse> GetFieldServerUrlAsync(this IFieldApi api, int? worldId = null, CancellationToken ct = default(CancellationToken)) => api.GetFieldServerUrlAsync(new GetFieldServerUrlRequest(worldId), ct);

        public static Task<GetWarTraceInfoResponse> GetWarTraceInfoAsync(this IFieldApi api, PositionIndex position = default(PositionIndex), CancellationToken ct = default(CancellationToken)) => api.GetWarTraceInfoAsync(new GetWarTraceInfoRequest(position), ct);

        /// <summary>
        /// Takes the same worldId and id pair as the field boss rankings, but without a ranking
        /// target.
        /// </summary>
        public static Task<GetAttackNpcEmpireRankingsResponse> GetAttackNpcEmpireRankingsAsync(this IFieldApi api, int? worldId = null, int id = default(int), CancellationToken ct = default(CancellationToken)) => api.GetAttackNpcEmpireRankingsAsync(new GetAttackNpcEmpireRankingsRequest(worldId, id), ct);

    }
}
