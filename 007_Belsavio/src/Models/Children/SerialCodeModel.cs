/*
 * Forwards serial-code requests to the parent's API, returning only the campaign detail from
 * lookups and passing code submissions straight through.
 */
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;

namespace Belsavio.Models.Children
{
    public class SerialCodeModel : ChildModelBase
    {
        /// <summary>
        /// Read from Parent on every access, so each call uses whatever API the parent holds at
        /// that moment.
        /// </summary>
        ISerialCodeApi Api => Parent.Api;

        public Task<SerialCodeCampaignDetail> GetSerialCodeCampaignDetailAsync(int id, CancellationToken ct)
            => Api.GetSerialCodeCampaignDetailAsync(id, ct).OnSuccess(result => result.Detail);

        public Task SendSerialCodeAsync(int campaignId, string serialCode)
            => Api.SendSerialCodeAsync(campaignId, serialCode);
    }
}
