/*
 * Declares ranking event calls: reading one event's detail, marking its progress as read, updating
 * events, and reading event outlines. The update call and the outline call take no request object.
 * The other two take a request ahead of the CancellationToken and the IProgress<float>.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace Belsavio.DataModels
{
	public interface IRankingEventApi
    {
		/// <summary>
		/// ランキングイベント詳細を取得する
		/// </summary>
		Task<GetRankingEventDetailResponse> GetRankingEventDetailAsync(GetRankingEventDetailRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);

		/// <summary>
		/// ランキングイベントの進捗を既読にする
		/// </summary>
		Task<ReadRankingEventProgressResponse> ReadRankingEventProgressAsync(ReadRankingEventProgressRequest arg, System.Threading.CancellationToken ct, IProgress<float> progress);

		/// <summary>
		/// ランキングイベントを更新する
		/// </summary>
		Task<UpdateRankingEventsResponse> UpdateRankingEventsAsync(System.Threading.CancellationToken ct, IProgress<float> progress);

		/// <summary>
		/// ランキングイベント概要を取得する
		/// </summary>
		Task<GetRankingEventOutlinesResponse> GetRankingEventOutlinesAsync(System.Threading.CancellationToken ct, IProgress<float> progress);
	}
}
