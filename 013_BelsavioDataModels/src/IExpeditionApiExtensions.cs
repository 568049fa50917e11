/*
 * Expedition helpers that wrap departure, collection and reward arguments in requests for
 * IExpeditionApi.
 */
using Belsavio.DataModels;
using System.Threading;
using System.Threading.Tasks;

namespace Belsavio.DataModels
{
    public static class IExpeditionApiExtensions
    {
        /// <summary>
        /// The valiant template and skin ids are nullable and are sent as null when omitted;
        /// instantly defaults to false.
        /// </summary>
        public static Task<DepartResponse> DepartAsync(this IExpeditionApi api, int destinationId = default(int), int? valiantTemplateMasterId = null, int? valiantSkinTemplateId = null, bool instantly = default(bool), CancellationToken ct = default(CancellationToken)) => api.DepartAsync(new DepartRequest(destinationId, valiantTemplateMasterId, valiantSkinTemplateId, instantly), ct);

        public static Task<GetCollectionsResponse> GetCollectionsAsync(this IExpeditionApi api, int destinationId = default(int), CancellationToken ct = default(CancellationToken)) => api.GetCollectionsAsync(new GetCollectionsRequest(destinationId), ct);

        /// <summary>
        /// Rewards are claimed by result id rather than by destination id.
        /// </summary>
        public static Task<ReceiveExpeditionRewardsResponse> ReceiveExpeditionRewardsAsync(this IExpeditionApi api, int resultId = default(int), CancellationToken ct = default(CancellationToken)) => api.ReceiveExpeditionRewardsAsync(new ReceiveExpeditionRewardsRequest(resultId), ct);

    }
}
