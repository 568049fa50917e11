/*
 * Keeps three cached lists of alliance outlines: recommendations, join requests already sent, and
 * search results. Whenever one of them is loaded or altered, the chosen list is published through
 * Changed. The two Get methods answer from the cache when it is non-empty and otherwise fetch
 * through the shared AllianceModel, store the response, then publish; searching always fetches.
 * Joining and cancelling call the server first and, on success, move the outline between lists
 * before publishing again. Subscribers receive a LoadingResult holding the live list, the last
 * banner id and the mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// おすすめ、あるいは、ステータルから見る結果 Model。
    /// </summary>
    public class AllianceRecommendationModel
    {
        /// <summary>
        /// 共通 Model。
        /// </summary>
        public readonly AllianceModel _model;

        /// <summary>
        /// おすすめの同盟リスト。
        /// </summary>
        private List<AllianceOutline> _recommendedOutlines = new List<AllianceOutline>();

        /// <summary>
        /// 参加申請リスト。
        /// </summary>
        private List<AllianceOutline> _entryOutlines = new List<AllianceOutline>();

        /// <summary>
        /// ステータルから検索した同盟リスト。
        /// </summary>
        private List<AllianceOutline> _searchOutlines = new List<AllianceOutline>();

        /// <summary>
        /// 変わったときに送るイベント。
        /// </summary>
        private Subject<LoadingResult> _changed = new Subject<LoadingResult>();

        /// <summary>
        /// Constructor。
        /// </summary>
        public AllianceRecommendationModel(AllianceModel model)
        {
            // The shared model performs every server call made here.
            this._model = model;
        }

        /// <summary>
        /// おすすめの同盟一覧。
        /// </summary>
        private IEnumerable<AllianceOutline> RecommendedOutlines
        {
            get { return this._recommendedOutlines; }
            // Copies the incoming sequence into a new list, so later Add and Remove calls on the
            // field never alter the caller's sequence.
            set { this._recommendedOutlines = value.ToList(); }
        }

        /// <summary>
        /// 参加申請の同盟一覧
        /// </summary>
        private IEnumerable<AllianceOutline> EntryOutlines
        {
            get { return this._entryOutlines; }
            set { this._entryOutlines = value.ToList(); }
        }

        /// <summary>
        /// ステータルから検索した同盟一覧。
        /// </summary>
        private IEnumerable<AllianceOutline> SearchOutlines
        {
            get { return this._searchOutlines; }
            set { this._searchOutlines = value.ToList(); }
        }

        /// <summary>
        /// 変化した時に代わりに送る通知。
        /// </summary>
        public IObservable<LoadingResult> Changed
        {
            get { return this._changed; }
        }

        /// <summary>
        /// モードによって値を渡す。
        /// </summary>
        /// <param name="mode"></param>
        private void Invoke(AllianceLoadingMode mode)
        {
            // Each result holds the live list object rather than a copy, so later moves change
            // what earlier subscribers were given. BannerId is attached in every mode, though only
            // the recommended fetch sets it.
            if (mode == AllianceLoadingMode.Recommended)
            {
                this._changed.OnNext(new LoadingResult(this.RecommendedOutlines, this.BannerId, AllianceLoadingMode.Recommended));
                return;
            }

            if (mode == AllianceLoadingMode.Applied)
            {
                this._changed.OnNext(new LoadingResult(this.EntryOutlines, this.BannerId, AllianceLoadingMode.Applied));
                return;
            }

            if (mode == AllianceLoadingMode.Search)
            {
                this._changed.OnNext(new LoadingResult(this.SearchOutlines, this.BannerId, AllianceLoadingMode.Search));
                return;
            }
        }

        /// <summary>
        /// 特定の同盟を参加申請中に追加。
        /// </summary>
        /// <param name="allianceId"></param>
        public void MoveAllianceToEntry(int allianceId)
        {
            // Looks in the recommended list first, then in the search results; target is null when
            // neither holds the id.
            var target = this._recommendedOutlines.FirstOrDefault(x => x.Id == allianceId) ?? this._searchOutlines.FirstOrDefault(x => x.Id == allianceId);
            // Removing from both lists does no harm when the outline is in only one: List.Remove
            // returns false and changes nothing.
            this._recommendedOutlines.Remove(target);
            this._searchOutlines.Remove(target);
            // An empty applied list is left empty, so the next GetAllianceJoinRequestAsync still
            // treats it as not loaded and fetches it from the server instead of showing only this
            // one entry.
            if (this._entryOutlines.Any())
            {
                this._entryOutlines.Add(target);
            }
        }

        /// <summary>
        /// 特定の同盟をおすすめ中に追加。
        /// </summary>
        /// <param name="allianceId"></param>
        public void MoveAllianceToRecommended(int allianceId)
        {
            // First throws InvalidOperationException when the id is not in the applied list. The
            // outline is appended to the end of the recommended list rather than returned to its
            // earlier position.
            var target = this.EntryOutlines.First(x => x.Id == allianceId);
            this._entryOutlines.Remove(target);
            this._recommendedOutlines.Add(target);
        }

        /// <summary>
        /// おすすめの同盟一覧を取得。
        /// </summary>
        public Task GetRecommendedAllianceAsync()
        {
            // A non-empty cached list is published again at once, and a completed task is
            // returned. An empty cache, including one left by an empty server response, triggers a
            // fetch on every call.
            if (this.RecommendedOutlines.Any())
            {
                this.Invoke(AllianceLoadingMode.Recommended);
                return Task.CompletedTask;
            }

            return this._model.GetRecommendedAllianceAsync().OnSuccess(response =>
            {
                // The banner id is stored before publishing, so the LoadingResult carries the new
                // value.
                this.BannerId = response.BannerId;
                this.RecommendedOutlines = response.Outlines;
                Invoke(AllianceLoadingMode.Recommended);
            });
        }

        /// <summary>
        /// ページングID。
        /// </summary>
        public int? BannerId { get; private set; }

        /// <summary>
        /// 参加申請リストを取得。
        /// </summary>
        public Task GetAllianceJoinRequestAsync()
        {
            // Follows the same cache rule as the recommended list: non-empty means loaded.
            if (this.EntryOutlines.Any())
            {
                this.Invoke(AllianceLoadingMode.Applied);
                return Task.CompletedTask;
            }

            return this._model.GetAllianceJoinRequestAsync().OnSuccess(outlines =>
            {
                this.EntryOutlines = outlines;
                Invoke(AllianceLoadingMode.Applied);
            });
        }

        /// <summary>
        /// 同盟加入申請を行う。
        /// </summary>
        /// <param name="allianceId">同盟Id。目標とする同盟のId。</param>
        public Task<AllianceDetail> RequestJoinAllianceAsync(int allianceId)
        {
            return this._model.RequestJoinAllianceAsync(allianceId).OnSuccess(r =>
            {
                // Only a null response moves the alliance to the applied list and publishes the
                // recommended list again; a non-null detail is returned with the lists unchanged.
                // Only the recommended list is published again, even when the outline came from
                // the search results.
                if (r == null)
                {
                    this.MoveAllianceToEntry(allianceId);
                    this.Invoke(AllianceLoadingMode.Recommended);
                }
                return r;
            });
        }

        /// <summary>
        /// 同盟参加申請キャンセルを行う。
        /// </summary>
        /// <param name="allianceId">同盟Id。目標とする同盟のId。</param>
        public Task CancelAllianceJoinRequestAsync(int allianceId)
        {
            return this._model.CancelAllianceJoinRequestAsync(allianceId).OnSuccess(() =>
            {
                // Moves the outline back and publishes the applied list again, which no longer
                // holds it.
                this.MoveAllianceToRecommended(allianceId);
                this.Invoke(AllianceLoadingMode.Applied);
            });
        }

        /// <summary>
        /// 同盟検索を行う。
        /// </summary>
        /// <param name="word">検索ワード。</param>
        public Task SearchAllianceAsync(string word)
        {
            // Searches are never cached: each call fetches and replaces the previous results.
            return this._model.SearchAllianceAsync(word).OnSuccess(result =>
            {
                this.SearchOutlines = result.Outlines;
                this.Invoke(AllianceLoadingMode.Search);
            });
        }

        /// <summary>
        /// 結果。
        /// </summary>
        public class LoadingResult
        {
            /// <summary>
            /// 通知時に送る結果。
            /// </summary>
            /// <param name="outlines">結果の一覧。</param>
            /// <param name="bannerId">ページングId。</param>
            /// <param name="mode">表示を行う元。</param>
            public LoadingResult(IEnumerable<AllianceOutline> outlines, int? bannerId, AllianceLoadingMode mode)
            {
                Outlines = outlines;
                BannerId = bannerId;
                Mode = mode;
            }

            /// <summary>
            /// 結果。
            /// </summary>
            public IEnumerable<AllianceOutline> Outlines { get; private set; }

            /// <summary>
            /// バナーId。
            /// </summary>
            public int? BannerId { get; private set; }

            /// <summary>
            /// 表示を行う元。
            /// </summary>
            public AllianceLoadingMode Mode { get; private set; }
        }

        /// <summary>
        /// 見ている要素が何を元とするか。
        /// </summary>
        public enum AllianceLoadingMode
        {
            /// <summary>
            /// おすすめの同盟一覧。
            /// </summary>
            Recommended,
  
            /// <summary>
            /// 参加申請中の一覧。
            /// </summary>
            Applied,
  
            /// <summary>
            /// ステータルで検索した時の結果。
            /// </summary>
            Search,
        }
    }
}
