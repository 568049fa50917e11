/*
 * Fetches ranking outlines and a single ranking detail through the ranking API, unwrapping each
 * successful response to just the part callers use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using GeneratedCommon.Tasks;

namespace Belsavio.Models
{
    /// <summary>
    /// ランキング処理
    /// </summary>
    public class RankingModel : ChildModelBase
    {
        private IRankingApi Api { get { return Parent.Api; } }

        /// <summary>
        /// ランキング概要リスト取得
        /// </summary>
        /// <param name="rankingType">ランキング対象</param>
        /// <param name="periodType">集計期間種類</param>
        /// <returns>非同期処理</returns>
        /// <remarks>
        /// 戻り値としてIEnumerableを入れているが、引数として分岐していると思われるので、
        /// 今後の仕様変更でパラメータ固有のランキング情報が入ってくることがあったら戻り値をタプルにして、
        /// 処理を入れ替えて参照側で対策する。
        /// </remarks>
        public Task<IEnumerable<RankingOutline>> GetRankingOutlinesAsync(RankingTarget? rankingType, PeriodType? periodType)
        {
            // Either filter may be null; both go to the API unchanged, and only the outline array
            // is returned, as a sequence.
            return Api.GetRankingOutlinesAsync(rankingType, periodType).OnSuccess(x =>
            {
                return x.Outlines.AsEnumerable();
            });
        }

        /// <summary>
        /// ランキング詳細取得
        /// </summary>
        /// <param name="id">ランキング詳細を参照するためのID</param>
        /// <returns>非同期処理</returns>
        public Task<RankingDetail> GetRankingDetail(int id)
        {
            // On success only the response's Detail for the given id is returned.
            return Api.GetRankingDetailAsync(id).OnSuccess(x => x.Detail);
        }
    }
}
