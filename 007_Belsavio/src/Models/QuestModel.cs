/*
 * Decides which story drama, if any, plays next for the recommended main quest, for the first
 * situations shown on the home screen and for randomly drawn play hints. It also wraps the quest
 * API calls for listing quests, collecting rewards and reporting reads. Candidate dramas come from
 * master data and take their IsRead flag from two in-memory tables keyed by Drama.GetKey.
 * GetAvailableDramas narrows them by label and GetTriggeredDrama by trigger, and the pick is
 * returned as a GetDramaResult. Passing that result to SetDramaIsRead marks its key as read and
 * keeps it as PrevDrama, whose NextLabel steers the next lookup. Login and changes to the
 * recommended quest or the first situation list clear the tables.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using WelneLio;
using GeneratedCommon.Tasks;
using Belsavio.Models.Notifications.Requests;
using WelneLio.Inventories;

namespace Belsavio.Models
{
    /// <summary>
    /// クエスト関連処理
    /// </summary>
    public class QuestModel : ChildModelBase
    {

        /// <summary>
        /// 推奨クエスト
        /// </summary>
        /// <remarks>
        /// メインクエスト参照先変更（プロフィール→ボード）対応し、関数全般的に名前を変更
        /// </remarks>
        public MainQuest RecommendationQuest
        {
            // Null when the repository holds no main quest; IsSinglePlayerTutorial and
            // NextMainQuestAsync read through it directly, so they expect a quest to be loaded.
            get { return Parent.Repository.MainQuest.Item; }
        }

        /// <summary>
        /// 推奨クエストのドラマ再生済みフラグテーブル
        /// </summary>
        private Dictionary<string, bool> RecommendationQuestDramaIsReadFlag { get; } = new Dictionary<string, bool>();

        /// <summary>
        /// 初回シチュエーションのドラマ再生済みフラグテーブル
        /// </summary>
        private Dictionary<string, bool> FirstSituationDramaIsReadFlag { get; } = new Dictionary<string, bool>();

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void OnLoggedIn(GetLoginDataResponse loginData)
        {
            // A fresh login empties both read tables, so every drama counts as unread until
            // SetDramaIsRead records it again.
            RecommendationQuestDramaIsReadFlag.Clear();
            FirstSituationDramaIsReadFlag.Clear();
        }

        /// <summary>
        /// 再生する可能性がある初回シチュエーションをIdで昇順に並び変えて返す
        /// </summary>
        /// <returns>初回シチュエーション</returns>
        private IEnumerable<FirstSituationMaster> GetFirstSituationMasters()
        {
            var firstSituationInfo = Parent.Repository.FirstSituationInfo.Item;
            // With no first situation info or no id list there is nothing that could play, so an
            // empty sequence is returned.
            if (firstSituationInfo == null || firstSituationInfo.DisplayIds == null)
                return Enumerable.Empty<FirstSituationMaster>();

            var quest = Parent.Quest;
            // Each displayed id is resolved to its master and sorted by Order, with a missing
            // Order treated as Int32.MaxValue so those masters come last; ToArray fixes the order
            // once.
            return firstSituationInfo.DisplayIds
                       .Select(x => quest.GetFirstSituationMaster(x))
                       .OrderBy(x => x.Order ?? Int32.MaxValue)
                       .ToArray();
        }

        /// <summary>
        /// ドラママスターを返す
        /// </summary>
        /// <param name="dramaMasterId">ドラママスターId</param>
        /// <returns>ドラママスター</returns>
        private DramaMaster GetDramaMaster(int dramaMasterId)
        {
            // Looks up the master by id, then writes each drama's IsRead from the recommendation
            // quest table (no situation id is passed), changing the master's drama objects in
            // place before GetAvailableDramas filters them.
            var master = Parent.Masters.GetDrama(dramaMasterId);
            if (master == null)
                return null;

            // 再生済みフラグを設定する
            foreach (var drama in master.Dramas)
                drama.IsRead = IsDramaRead(drama, dramaMasterId);

            return master;
        }

        /// <summary>
        /// 初回シチュエーションに含まれるドラマをまとめたドラママスターを返す
        /// </summary>
        /// <param name="firstSituationMaster">初回シチュエーションマスター</param>
        /// <returns>ドラママスター</returns>
        private DramaMaster GetDramaMaster(FirstSituationMaster firstSituationMaster)
        {
            // The situation's own drama master is used, and because the situation id is passed on,
            // IsDramaRead reads from the first situation table with that id in the key.
            var dramaMaster = firstSituationMaster.DramaMaster;
            if (dramaMaster == null)
                return null;

            // 再生済みフラグを設定する
            foreach (var drama in dramaMaster.Dramas)
            {
                drama.IsRead = IsDramaRead(drama, dramaMaster.Id, firstSituationMaster.Id);
            }

            return dramaMaster;
        }

        /// <summary>
        /// ドラママスタIdと初回シチュエーションマスタIdから対応するIsReadを返すフラグテーブルを返す
        /// </summary>
        /// <param name="isFirstSituation"> 初回シチュエーションマスタIdからかどうか</param>
        /// <returns>Dictionary型フラグテーブル</returns>
        private Dictionary<string, bool> GetReadFlagTable(bool isFirstSituation) => isFirstSituation
            ? FirstSituationDramaIsReadFlag
            : RecommendationQuestDramaIsReadFlag;

        /// <summary>
        /// ドラマが再生済みかどうか
        /// </summary>
        /// <param name="drama">ドラマ</param>
        /// <param name="dramaMasterId">ドラママスターId</param>
        /// <param name="firstSituationMasterId">初回シチュエーションマスターId</param>
        /// <returns>再生済みならtrue。それ以外はfalse。</returns>
        private bool IsDramaRead(Drama drama, int? dramaMasterId, int? firstSituationMasterId = null)
        {
            var isRead = false;
            // Drama.GetKey is the same call GetDramaResult.GetKey makes with the same ids, so
            // lookups here match what SetDramaIsRead stored.
            var key = drama.GetKey(dramaMasterId, firstSituationMasterId);

            // IsReadフラグテーブルを選択
            var readFlagTable = GetReadFlagTable(firstSituationMasterId != null);

            // Magic：初回ドラマドラマはかんたん台詞再生前に再生済み判定が走るため、
            // 指定したキーがフラグテーブルに存在しない場合は、再生済み判定を行わない
            if (readFlagTable.TryGetValue(key, out isRead))
                return isRead;

            // A key that was never stored counts as unread, so after a login or a table clear
            // every drama is eligible again.
            return false;
        }

        /// <summary>
        /// ドラマの再生済みフラグを立てる
        /// </summary>
        /// <param name="getDramaResult">ドラマ再生呼出</param>
        public void SetDramaIsRead(GetDramaResult getDramaResult)
        {
            // The key and the table choice mirror IsDramaRead: a result with a situation id goes
            // to the first situation table and any other result to the recommendation table, so
            // hint dramas share the recommendation table.
            var key = getDramaResult.GetKey();

            // IsReadフラグテーブルを選択
            var readFlagTable = GetReadFlagTable(getDramaResult.FirstSituationMasterId != null);
            readFlagTable[key] = true;

            // Keeping the result after marking it lets the next non-start lookup follow this
            // drama's NextLabel; a drama without NextLabel clears PrevDrama instead.
            SetPrevDrama(getDramaResult);
        }

        /// <summary>
        /// 推奨クエストが変化
        /// </summary>
        /// <remarks>
        /// 再生フラグをクリアしたいときに情報が欲しいので
        /// 検索負荷軽減のため、完了フラグの付け替わりでも判定できるようにする
        /// </remarks>
        public IObservable<MainQuest> RecommendationQuestChanged
        {
            get
            {
                // [Magic]
                // 初回シチュエーションが未来永劫出てしまう不具合対応のため、RecommendationQuestDramaIsReadFlagをクリアする
                // RecommendationQuestがあるが、RecommendationQuestDramaIsReadFlagのクリアは推奨クエストに限定できず、初回シチュエーションも巻き込んでクリアしてしまう。
                // 推奨クエストのシーンカウンタ処理によりシーン切り替わり時に、クエストIdと完了フラグの値が元の値と異なる場合のみ再生フラグをクリアする対応とする
                //
                // [Effect]
                // 推奨クエストに応じた処理を走らせることができる
                return Observable.Create<MainQuest>(e =>
                {
                    // Each subscription snapshots the current quest id and completion state, with
                    // an unknown completion treated as false, so only later differences are
                    // reported.
                    var oldQuestId = Parent.Repository.MainQuest.Item?.Quest.Id;
                    var oldQuestIsCompleted = Parent.Repository.MainQuest.Item?.Quest.IsCompleted ?? false;
                    return Parent.Repository.MainQuest
                        .ItemChanged()
                        .Where(x =>
                        {
                            // A null item always passes. A non-null item passes only when its id
                            // or completion differs from the last passed values: quest 12 going
                            // from incomplete to completed passes, while a repeated update of
                            // incomplete quest 12 is dropped.
                            if (x != null)
                            {
                                var questIdAndCompletedIsEqual = x.Quest.Id == oldQuestId
                                    && (x.Quest.IsCompleted ?? false) == oldQuestIsCompleted;
                                return !questIdAndCompletedIsEqual;
                            }
                            return true;
                        })
                        .Subscribe(x =>
                        {
                            // The snapshot moves forward before the clear, so the next comparison
                            // is against this item; the clear also wipes hint read flags, which
                            // share this table.
                            oldQuestId = x?.Quest.Id;
                            oldQuestIsCompleted = x?.Quest.IsCompleted ?? false;

                            RecommendationQuestDramaIsReadFlag.Clear();
                            e.OnNext(x);
                        });
                });
            }
        }

        /// <summary>
        /// ホーム画面情報の初回シチュエーションに設定されたIDリストが変化
        /// </summary>
        /// <remarks>
        /// シナリオ再生可能状態が変化することへの対応用
        /// </remarks>
        public IObservable<int[]> FirstSituationsChanged
        {
            get
            {
                // There is no filter here: every change, even to the same ids, clears the first
                // situation table, and since the clear runs inside Select it happens for each
                // subscriber.
                return Parent.Repository.FirstSituationInfo
                    .ItemChanged()
                    .Select(info =>
                    {
                        FirstSituationDramaIsReadFlag.Clear();

                        // A null info or id list is reported as an empty array rather than null.
                        return info != null && info.DisplayIds != null ? info.DisplayIds : new int[] { };
                    });
            }
        }

        /// <summary>
        /// Idで初回シチュエーションマスターを返す
        /// </summary>
        /// <param name="id">初回シチュエーションマスターId</param>
        /// <returns>初回シチュエーションマスター</returns>
        public FirstSituationMaster GetFirstSituationMaster(int id)
            => Parent.Masters.GetFirstSituation(id);

        /// <summary>
        /// ドラマ再生条件を提供するIDramaTriggerConditionProviderのインスタンスを生成する
        /// </summary>
        /// <returns>ドラマ再生条件を提供するIDramaTriggerConditionProviderのインスタンス</returns>
        public IDramaTriggerConditionProvider CreateDramaTriggerConditionProvider()
            => new GameModelDramaTriggerConditionProvider(Parent);

        /// <summary>
        /// 一人プレイ用チュートリアルかどうか
        /// </summary>
        public bool IsSinglePlayerTutorial
        {
            get { return RecommendationQuest.IsSinglePlayerTutorial(); }
        }
        
        private IQuestApi Api
        {
            get { return Parent.Api; }
        }
        
        /// <summary>
        /// クエスト一覧を取得する
        /// </summary>
        /// <param name="questFilterType">取得するクエストフィルタータイプ</param>
        /// <returns>非同期タスク</returns>
        public Task<IEnumerable<Quest>> GetQuestsAsync(QuestFilterType questFilterType)
        {
            // On success, the response's quest array is passed on as a sequence.
            return Api.GetQuestsAsync(questFilterType)
                      .OnSuccess(r => r.Quests.AsEnumerable());
        }

        /// <summary>
        /// 報酬を受け取る
        /// </summary>
        /// <param name="quest">報酬を受け取るクエスト</param>
        /// <param name="questFilterType">取得するクエストフィルタータイプ</param>
        /// <returns>非同期タスク</returns>
        public Task<IEnumerable<Quest>> CollectQuestReward(Quest quest, QuestFilterType questFilterType)
        {
            return Api.CollectQuestRewardAsync(quest.Id, questFilterType)
                      .OnSuccess(r =>
                      {
                        // The notification is queued before the refreshed list is returned and
                        // uses the rewards of the quest passed in, not of the refreshed list.
                        Notification.Enqueue(CreateNotification(quest, questFilterType));
                        return r.Quests.AsEnumerable();
                      });
        }

        private NotificationRequest CreateNotification(Quest quest, QuestFilterType filterType)
        {
            // Every filter other than Others uses the gallery reward notification.
            if (filterType == QuestFilterType.Others)
            {
                return new NotificationCollectQuestReward(quest.Rewards);
            }
            return new NotificationCollectGalleryQuestReward(quest.Rewards);
        }

        /// <summary>
        /// 次のメインクエスト(ドラマ)再生
        /// </summary>
        /// <returns>非同期タスク</returns>
        public Task NextMainQuestAsync()
        {
            // Only a completed recommended quest is advanced on the server; an incomplete or
            // unknown state returns an already completed task without calling the API.
            var quest = RecommendationQuest.Quest;
            if (quest.IsCompleted ?? false)
                return Api.NextMainQuestAsync(quest.Id);
            else return Task.CompletedTask;
        }

        /// <summary>
        /// 初回シーンを表示した
        /// </summary>
        /// <param name="id">初回シーンのID</param>
        /// <returns>非同期タスク</returns>
        public Task ReadFirstSituationAsync(int id)
        {
            return Api.ReadFirstSituationAsync(id)
                .OnSuccess(() =>
                {
                    // After the server accepts the read, a notification is queued only when the
                    // situation's master lists at least one reward; a null reward list counts as
                    // empty.
                    var quest = Parent.Quest;
                    var firstSituation = quest.GetFirstSituationMaster(id);
                    if (firstSituation.Rewards.EmptyIfNull().Any())
                        Notification.EnqueueFirstReadingFirstSituation(firstSituation);
                });
        }

        /// <summary>
        /// 応募画面を表示した
        /// </summary>
        /// <returns>非同期タスク</returns>
        public Task ReviewApplicationAsync()
        {
            return Api.ReviewApplicationAsync();
        }

        /// <summary>
        /// 応募 URL
        /// </summary>
        public string ReviewUrl
        {
            get { return Parent.Config.ReviewUrl; }
        }

        /// <summary>
        /// ドラマの音量(BGM)
        /// </summary>
        public float MovieVolume
        {
            get { return Parent.Option.BgmVolume; }
        }

        /// <summary>
        /// ドラマのボイスオプションが有効になっているか
        /// </summary>
        public bool IsVoicePlayable
        {
            get { return Parent.Option.IsVoicePlayable; }
        }

        /// <summary>
        /// Shared by IsHit and by ProbabilityTable.Choose in GetHintDrama, so the hint rolls and
        /// the final pick draw from one sequence.
        /// </summary>
        private Random _rand = new Random();

        /// <summary>
        /// ゲームで再生する可能性がある初回シチュエーション群に指定初回シチュエーションマスタIdが含まれるかどうかを返す
        /// </summary>
        /// <remarks>
        /// バトルホーム画面フッター、スポットショップオープン、スポットショップキャラ確定購入演出
        /// </remarks>
        /// <param name="masterId">確認対象の初回シチュエーションマスターID</param>
        /// <returns>含まれているかどうか</returns>
        public bool ContainsFirstSituation(int masterId)
        {
            var info = Parent.Repository.FirstSituationInfo.Item;
            if (info == null) return false;
            // False when there is no info or no id list; otherwise true only if the id is among
            // the displayed ids.
            return info.DisplayIds?.Any(id => id == masterId) ?? false;
        }

        /// <summary>
        /// 推奨クエストのドラマ情報を取得する
        /// </summary>
        /// <param name="trigger">ドラマ再生トリガー</param>
        /// <param name="isStartPoint">初回再生かどうか</param>
        /// <param name="conditionProvider">ドラマ再生条件を提供するIDramaTriggerConditionProviderのインスタンス</param>
        /// <returns>再生するドラマ情報</returns>
        public GetDramaResult GetMainQuestDrama(DramaTrigger trigger, bool isStartPoint, IDramaTriggerConditionProvider conditionProvider)
        {
            // Returns null when logged out, when there is no recommended quest, or when its master
            // names no drama or one the masters do not have.
            if (!Parent.Login.IsLoggedIn)
                return null;

            if (RecommendationQuest == null)
                 return null;

            // 推奨クエストを検索する
            MainQuest mainQuest = RecommendationQuest;
            if (mainQuest == null)
                return null;

            // 表示可能なドラマを検索する
            var dramaId = mainQuest.MainQuestMaster.DramaId;
            if (dramaId == null)
                return null;
            var dramaMaster = GetDramaMaster(dramaId.Value);

            if (dramaMaster == null)
                return null;

            // With isStartPoint true only unlabelled dramas are candidates; otherwise the label
            // chain held in PrevDrama decides, as described at GetAvailableDramas.
            return GetDrama(dramaMaster, isStartPoint, trigger, conditionProvider, PlayTriggerType.MainQuest);
        }

        /// <summary>
        /// 引いたプレイ案内ドラママスターに紐づく
        /// ドラマ情報(再生条件を満たす以外の情報、再生するドラマ、終端ラベル)を取得
        /// スタート地点であれば始点ラベルなしのドラマ情報、途中であれば前回再生ドラマの終節ラベル情報取得
        /// </summary>
        /// <param name="trigger">ドラマ再生トリガー</param>
        /// <param name="isStartPoint">初回再生かどうか</param>
        /// <param name="conditionProvider">ドラマ再生条件を提供するIDramaTriggerConditionProviderのインスタンス</param>
        /// <return>再生するドラマ情報</return>
        public GetDramaResult GetHintDrama(DramaTrigger trigger, bool isStartPoint, IDramaTriggerConditionProvider conditionProvider)
        {
            // ログイン中でなければ無効
            if (!Parent.Login.IsLoggedIn)
                return null;

            // ヒントが開いていない場合は無効
            if (!Parent.Masters.Hints.Any())
                return null;

            // ドラマ再生スタート地点で無いときは、終端ラベル取得に必要な前回ドラママスターID存在確認
            if (!isStartPoint)
            {
                // 前回のドラマ情報が見つからない場合は無効
                if (PrevDramaId == null)
                    return null;

                // Continuing a chain searches every hint's drama masters for the one played last,
                // with no probability roll, and continues it through PrevDrama's NextLabel.
                DramaMaster dramaMaster = Parent.Masters.Hints
                    .SelectMany(x => x.DramaMasters)
                    .FirstOrDefault(x => x != null && x.Id == PrevDramaId);

                // 前回のドラマ情報が見つからない場合は無効
                if (dramaMaster != null)
                {
                    var hint = GetDrama(dramaMaster, isStartPoint, trigger, conditionProvider, PlayTriggerType.Hint);
                    return hint;
                }

                return null;
            }

            // タイミングによっては再生する可能性があるプレイ案内のテーブル情報
            // :プレイ案内テーブル -> ドラママスターテーブル
            foreach (HintMaster hintMaster in Parent.Masters.Hints.OrderBy(x => x.Order))
            {
                // レアリティの確率を元に実行
                if (IsHit(hintMaster.Probability) == false)
                    continue;

                // Hints are tried in Order and IsHit compares Next(10000), which returns 0 to
                // 9999, with Probability, so 2500 hits a quarter of the time, 10000 always and 0
                // never. The first hint whose masters give at least one triggered drama supplies
                // the result, and later hints are not rolled.
                var dramaMasters = hintMaster.DramaMasters
                    .Where(x => x != null)
                    .Select(x => GetDrama(x, isStartPoint, trigger, conditionProvider, PlayTriggerType.Hint))
                    .Where(x => x != null)
                    .ToArray();

                // ProbabilityTable.Choose picks one of this hint's candidate results using the
                // shared random generator.
                if (dramaMasters.Any())
                    return WelneLio.ProbabilityTable.Choose(dramaMasters, _rand);

            }
            // Null when no hint's roll hit or none of the hit hints had a playable drama.
            return null;
        }

        /// <summary>
        /// ヒットしているか判定する
        /// </summary>
        /// <param name="probability">確率</param>
        /// <returns>成功ならtrue、失敗ならfalse</returns>
        /// <remarks>
        /// MagicValue：値の範囲は0～10,000
        /// </remarks>
        private bool IsHit(int probability) => _rand.Next(10000) < probability;




        /// <summary>
        /// 再生可能なドラマを走査
        /// </summary>
        /// <param name="dramaMaster">ドラママスター</param>
        /// <param name="isStartPoint">再生ポイントのスタートかどうか</param>
        /// <returns>見つかったドラマを戻す</returns>
        private IEnumerable<Drama> GetAvailableDramas(DramaMaster dramaMaster, bool isStartPoint)
        {
            // Yields candidates lazily in master order. At a start point only unlabelled dramas
            // qualify, read or not. Otherwise, with no pending label, unread unlabelled dramas
            // qualify; with a pending label, only dramas whose Label equals it qualify, read or
            // not. For example, after a drama with NextLabel b, a master with dramas labelled
            // empty, b and c yields only the b drama.
            foreach (var drama in dramaMaster.Dramas)
            {
                if (isStartPoint)
                {
                    if (string.IsNullOrEmpty(drama.Label))
                    {
                        yield return drama;
                    }
                    continue;
                }

                // 最初の１回
                if (string.IsNullOrEmpty(NextDramaLabel) &&
                    !drama.IsRead &&
                    string.IsNullOrEmpty(drama.Label))
                {
                    // ドラマの最初の１回
                    yield return drama;
                    continue;
                }

                // 一つ前に再生したドラマで指定したラベルのドラマ
                if (!string.IsNullOrEmpty(NextDramaLabel) && NextDramaLabel == drama.Label)
                {
                    yield return drama;
                }
            }
        }

        /// <summary>
        /// 前回のドラマ情報
        /// </summary>
        private GetDramaResult PrevDrama { get; set; }

        /// <summary>
        /// 前回のドラママスタIdを返す
        /// </summary>
        private int? PrevDramaId => PrevDrama?.DramaMasterId;

        /// <summary>
        /// PrevDramaを消す
        /// </summary>
        public void ClearPrevDrama()
        {
            // Clearing ends the label chain: non-start hint lookups then return null, and other
            // non-start lookups fall back to unread unlabelled dramas.
            PrevDrama = null;
        }

        /// <summary>
        /// PrevDramaを更新
        /// </summary>
        /// <param name="p">ドラマ情報</param>
        private void SetPrevDrama(GetDramaResult p)
        {
            // A drama without NextLabel ends the chain; otherwise the whole result is kept,
            // supplying both PrevDramaId for hint lookups and NextDramaLabel.
            if (string.IsNullOrEmpty(p.Drama.NextLabel))
                ClearPrevDrama();
            else
                PrevDrama = p;
        }

        /// <summary>
        /// 再生するドラマの次に進むときに参照するラベル情報
        /// </summary>
        private string NextDramaLabel => PrevDrama?.Drama.NextLabel;

        /// <summary>
        /// 初回シチュエーションのドラマ情報を取得する
        /// </summary>
        /// <param name="trigger">ドラマ再生トリガー</param>
        /// <param name="conditionProvider">ドラマ再生条件を提供するIDramaTriggerConditionProviderのインスタンス</param>
        /// <returns>再生するドラマ情報</returns>
        public GetDramaResult GetFirstSituationDrama(DramaTrigger trigger, IDramaTriggerConditionProvider conditionProvider)
        {
            var loginModel = Parent.Login;

            if (!loginModel.IsLoggedIn)
                return null;

            // First situations are always looked up as a continuation, so a pending NextLabel from
            // any previously played drama, not only a first situation, steers the choice.
            return GetFirstSituationDramaInternal(trigger, conditionProvider);
        }

        /// <summary>
        /// 初回シチュエーションのドラマを取得する
        /// </summary>
        /// <param name="trigger">ドラマ再生トリガー</param>
        /// <param name="conditionProvider">ドラマ再生条件を提供するIDramaTriggerConditionProviderのインスタンス</param>
        /// <returns>再生するドラマ情報</returns>
        private GetDramaResult GetFirstSituationDramaInternal(DramaTrigger trigger, IDramaTriggerConditionProvider conditionProvider)
        {
            // Situations are tried in Order; the first whose master yields a triggered drama wins,
            // and situations with no master or no candidate are skipped.
            foreach (var firstSituation in GetFirstSituationMasters())
            {
                // 表示可能なドラマを検索する
                var dramaMaster = GetDramaMaster(firstSituation);
                if (dramaMaster == null)
                    continue;

                // Passing the situation id makes the result's key, and later SetDramaIsRead, use
                // the first situation table.
                var drama = GetDrama(dramaMaster, false, trigger, conditionProvider, PlayTriggerType.FirstSituation, firstSituation.Id);
                // A null means this situation has nothing to play now. For a found drama, when no
                // drama in the master is flagged IsLast, the found one is marked last only if it
                // is the master's final drama object: with unflagged dramas A, B and C, finding C
                // sets IsLast true and finding A sets it false.
                if (drama == null)
                    continue;

                // 終了ドラマが1つもないかどうかを確認して最後ならtrueを返す
                if (dramaMaster.Dramas.All(x => x.IsLast != true))
                    drama.Drama.IsLast = ReferenceEquals(drama.Drama, dramaMaster.Dramas.Last());

                return drama;
            }

            // Null when no displayed situation has a playable drama.
            return null;
        }

        /// <summary>
        /// ドラマ情報(再生条件を満たす以外の情報、再生するドラマ、終端ラベル)を取得
        /// スタート地点であれば始点ラベルなしのドラマ情報、途中であれば前回再生ドラマの終節ラベル情報取得
        /// </summary>
        /// <param name="dramaMaster">ドラママスター</param>
        /// <param name="isStartPoint">スタート地点かどうか</param>
        /// <param name="trigger">ドラマ再生トリガー</param>
        /// <param name="conditionProvider">ドラマ再生条件を提供するIDramaTriggerConditionProviderのインスタンス</param>
        /// <param name="firstSituationMasterId">初回シチュエーションマスターId</param>
        /// <returns>ドラマ情報</returns>
        private GetDramaResult GetDrama(DramaMaster dramaMaster, bool isStartPoint, DramaTrigger trigger, IDramaTriggerConditionProvider conditionProvider, PlayTriggerType playTrigger, int? firstSituationMasterId = null)
        {
            // 再生するドラマ情報を取得する
            var availableDramas = GetAvailableDramas(dramaMaster, isStartPoint);
            // GetAvailableDramas produces the candidates lazily, and GetTriggeredDrama receives
            // them together with the trigger and the condition provider.
            var drama = availableDramas.GetTriggeredDrama(trigger, conditionProvider);
            // Only a found drama is wrapped, together with its master, the play trigger and the
            // optional situation id; otherwise the result is null.
            return drama != null ? new GetDramaResult(drama, firstSituationMasterId, dramaMaster, playTrigger) : null;
        }

        /// <summary>
        /// ドラマ取得情報
        /// </summary>
        public class GetDramaResult
        {
            // GetDrama取得のブレ捨てIdのマスターテーブル参照
            private DramaMaster _dramaMaster;

            /// <summary>
            /// 再生するドラマ情報
            /// </summary>
            public Drama Drama { get; private set; }

            /// <summary>
            /// 再生するドラマ情報検索トリガー
            /// </summary>
            public PlayTriggerType PlayTrigger { get; private set; }

            /// <summary>
            /// 初回シチュエーションマスターID
            /// </summary>
            public int? FirstSituationMasterId { get; private set; }

            /// <summary>
            /// ドラマのマスターIdを返す
            /// </summary>
            public int? DramaMasterId => _dramaMaster == null ? (int?)null : _dramaMaster.Id;

            /// <summary>
            /// ドラマ再生確認テーブル検索キーを返す
            /// </summary>
            public string GetKey() => Drama.GetKey(DramaMasterId, FirstSituationMasterId);

            /// <summary>
            /// 管理しているドラマの再生済みのフラグをリセットする
            /// </summary>
            public void ClearIsReadFlags()
            {
                // 管理しているドラマを未再生にする
                foreach (var drama in _dramaMaster.Dramas)
                {
                    // Only the flags on the master's drama objects are reset; the read tables keep
                    // their entries, so the next GetDramaMaster call for this master writes the
                    // stored flags back.
                    drama.IsRead = false;
                }
            }

            /// <summary>
            /// GetMainQuestDrama, GetHintDramaが返すクラスの初期化処理
            /// </summary>
            /// <param name="drama">ドラマ情報</param>
            /// <param name="firstSituationMasterId">初回シチュエーションマスターID</param>
            /// <param name="dramaMaster">ドラママスター</param>
            /// <param name="playTrigger">再生トリガー</param>
            /// <remarks>
            /// GetDramaで作ったリザルト用のデータをデータだけにし、GetMainQuestDrama, GetHintDramaが
            /// 何を状態をどうやって組み立てるかは隠蔽した
            /// </remarks>
            public GetDramaResult(Drama drama, int? firstSituationMasterId, DramaMaster dramaMaster, PlayTriggerType playTrigger)
            {
                // The master stays private; callers reach only its id through DramaMasterId and
                // can reset its dramas through ClearIsReadFlags.
                Drama = drama;
                PlayTrigger = playTrigger;
                FirstSituationMasterId = firstSituationMasterId;
                _dramaMaster = dramaMaster;
            }
        }

        /// <summary>
        /// 再生するドラマ検索トリガー情報
        /// </summary>
        public enum PlayTriggerType
        {
            /// <summary>
            /// プレイ案内
            /// </summary>
            Hint,

            /// <summary>
            /// メインクエスト
            /// </summary>
            MainQuest,

            /// <summary>
            /// 初回シチュエーション
            /// </summary>
            FirstSituation,
        }
    }
}
