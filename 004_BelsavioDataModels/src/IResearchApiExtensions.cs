using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using UniRx;

namespace Belsavio.DataModels
{
    /// <summary>
    /// IResearchApi interface's extensions. Overload methods without request objects.
    /// </summary>
    public static class IResearchApiExtensions
    {
        /// <summary>
        /// 研究を開始する。
        /// </summary>
        /// <parameter cref="arg">UpgradeResearchRequest</parameter>
        /// <returns>UpgradeResearchResponse</returns>
        public static Task<UpgradeResearchResponse> UpgradeResearchAsync(this IResearchApi api, UpgradeResearchRequest arg)
        {
            // Forwarded with a token that cannot cancel.
            return api.UpgradeResearchAsync(arg, default(CancellationToken), null);
        }

        /// <summary>
        /// 研究を開始する。
        /// </summary>
        /// <returns>UpgradeResearchResponse</returns>
        /// <param name="treeId">研究ツリーのマスターID.</param>
        /// <param name="nodeId">研究開始する技術のID.</param>
        /// <param name="instantly">即時に研究を完了させる.</param>
        public static Task<UpgradeResearchResponse> UpgradeResearchAsync(this IResearchApi api, int treeId, int nodeId, bool instantly, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
        {
            // Per the docs, instantly=true asks for the research to finish at once instead of
            // starting on a timer.
            return api.UpgradeResearchAsync(new UpgradeResearchRequest(treeId, nodeId, instantly), ct, progress);
        }
    }
} // namespace Belsavio.DataModels
