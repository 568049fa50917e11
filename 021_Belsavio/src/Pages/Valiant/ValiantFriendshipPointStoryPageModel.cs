/*
 * Drives the friendship-point story page for the selected valiant and skin. The constructor
 * resolves the display name, the image and the visible-skin flag from the template masters.
 * LoadAsync fills ContentModels with outlines sorted by Order, then sets HasUnreadStories from a
 * second request. PlayStoryAsync replays a cached drama, or else runs a server channel whose
 * listener caches the drama, forwards rewards and refreshes the outlines.
 * GetConditionDialogContentAsync builds condition text, one line per condition, and waits for the
 * server summaries that Read conditions need. The four bindable values share one NotifyRecord, and
 * SetProperty raises the static event args for each.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using DataModels = Belsavio.DataModels;
using Models = Belsavio.Models;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// キズナストーリーページのモデルです。
    /// </summary>
    public class ValiantFriendshipPointStoryPageModel :GeneratedCommon.Data.BindableBase
    {
        /// <summary>
        /// ヴァリアントの名前のプロパティの PropertyChangedEventArgs。インスタンスは使い回されます。
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs ValiantNameProperty = new System.ComponentModel.PropertyChangedEventArgs("ValiantName");
        
        /// <summary>
        /// ヴァリアントの画像IDのプロパティの PropertyChangedEventArgs。インスタンスは使い回されます。
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs ValiantImageIdProperty = new System.ComponentModel.PropertyChangedEventArgs("ValiantImageId");
        
        /// <summary>
        /// コンテンツモデル郡のプロパティの PropertyChangedEventArgs。インスタンスは使い回されます。
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs ContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs("ContentModels");
        
        /// <summary>
        /// 未読ストーリー有無のプロパティの PropertyChangedEventArgs。インスタンスは使い回されます。
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs HasUnreadStoriesProperty = new System.ComponentModel.PropertyChangedEventArgs("HasUnreadStories");

        /// <summary>
        /// ストーリー コレクション。
        /// </summary>
        private Dictionary<int, DataModels.Drama> _storyCache = new Dictionary<int, DataModels.Drama>();

        /// <summary>
        /// 通知用データ。
        /// </summary>
        private NotifyRecord _value;

        /// <summary>
        /// ヴァリアントグループモデル。
        /// </summary>
        private ValiantGroupModel _groupModel;

        /// <summary>
        /// ヴァリアントモデル。
        /// </summary>
        private Models.ValiantModel _valiantModel;

        /// <summary>
        /// 初期化します。
        /// </summary>
        /// <param name="groupModel">ヴァリアントグループモデル。</param>
        public ValiantFriendshipPointStoryPageModel(ValiantGroupModel groupModel)
        {
            // Order matters: _valiantModel must be assigned before _templateMasters is read,
            // because that property reaches the masters through _valiantModel.Repository.
            _groupModel = groupModel;
            _valiantModel = _groupModel.ValiantModel;

            // 自分が所有しているヴァリアントの情報を取得する場合は、奏章反映済みのキャラクター情報を取得する
            var templateId = _groupModel.SelectedValiantTemplateId;
            // First throws InvalidOperationException when no master has the selected template id,
            // so construction fails for an unknown id.
            var masterValiant = _templateMasters.First(x => (x.Id == templateId));
            var valiantSkin = masterValiant.CreateValiantSkin(_groupModel.SelectedValiantSkinTemplateId);
            ValiantName = valiantSkin.DefaultName;
            ValiantImageId = valiantSkin.ImageId;
            // This is set only once here and is an auto-property, so it raises no change
            // notification and does not follow later skin changes.
            HasVisibleSkin = _groupModel.CurrentValiant.Item.GetVisibleSkinTemplates(templateId).Any();
        }

        /// <summary>
        /// ヴァリアントの名称を取得します。
        /// </summary>
        public string ValiantName
        {
            get { return _value.ValiantName; }
            // The ref reaches the stored struct because _value is a field, not a property.
            // SetProperty can therefore write the field in place and raise the shared
            // ValiantNameProperty args.
            set { SetProperty(ref _value.ValiantName, value, ValiantNameProperty); }
        }

        /// <summary>
        /// ヴァリアントの画像Idを取得します。
        /// </summary>
        public int ValiantImageId
        {
            get { return _value.ValiantImageId; }
            set { SetProperty(ref _value.ValiantImageId, value, ValiantImageIdProperty); }
        }

        /// <summary>
        /// コンテンツモデル郡を取得します。
        /// </summary>
        public ValiantFriendshipPointStoryContentModel[] ContentModels
        {
            get { return _value.ContentModels; }
            set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); }
        }

        /// <summary>
        /// 未読ストーリーが存在するかを取得します。
        /// </summary>
        public bool HasUnreadStories
        {
            get { return _value.HasUnreadStories; }
            set { SetProperty( ref _value.HasUnreadStories, value, HasUnreadStoriesProperty); }
        }

        /// <summary>
        /// ヴァリアントテンプレートマスター。
        /// </summary>
        private DataModels.ValiantTemplateMaster[] _templateMasters => _valiantModel.Repository.Hero.Item.Master.TemplateMasters;

        /// <summary>
        /// 表示できるスキンが存在しているかどうかを取得します。
        /// </summary>
        public bool HasVisibleSkin { get; private set; }

        /// <summary>
        /// 取得を行います。
        /// </summary>
        /// <returns>取得を行うタスク</returns>
        public Task LoadAsync() => TaskHelper.StartCoroutine(LoadIterator());

        /// <summary>
        /// 取得を行います。
        /// </summary>
        /// <returns>取得を行うタスク</returns>
        private IEnumerator LoadIterator()
        {
            var request = _valiantModel.GetFriendshipPointStoryOutlines(_groupModel.SelectedValiantTemplateId, _groupModel.SelectedValiantSkinTemplateId);
            yield return request;
            request.ThrowIfException();
            // Outlines are sorted by Order before conversion. ContentModels is already set if the
            // unread request below throws.
            ContentModels = ToContentModels(request.Result.OrderBy(x => x.Order));
            var unread = _valiantModel.GetFriendshipPointStoryUnreadSkinTemplateIdsAsync(_groupModel.SelectedValiantTemplateId);
            yield return unread;
            unread.ThrowIfException();
            var response = unread.Result;
            // EmptyIfNull treats a null id list as empty. The flag is true when the default skin
            // has unread stories or when at least one skin template id is returned.
            HasUnreadStories = response.IsDefaultSkinStoriesUnread || response.SkinTemplateIds.EmptyIfNull().Any();
        }

        /// <summary>
        /// キズナストーリーのアウトラインからコンテンツモデルに変換します。
        /// </summary>
        /// <param name="outlines">キズナストーリーのアウトライン。</param>
        /// <returns>コンテンツモデル郡。</returns>
        private ValiantFriendshipPointStoryContentModel[] ToContentModels(IEnumerable<DataModels.ValiantFriendshipPointStoryOutline> outlines)
        {
            // Each outline is passed together with its own Type, and the input order is kept, so
            // LoadIterator's Order sort carries through.
            return outlines
                .Select(x => new ValiantFriendshipPointStoryContentModel(x, x.Type))
                .ToArray();
        }

        /// <summary>
        /// ストーリーを再生します。
        /// </summary>
        /// <param name="id">ストーリーの ID。</param>
        /// <param name="onDrama">ストーリー再生時に実行する非同期アクション。</param>
        /// <param name="onReward">リワード付与時に実行する非同期アクション。</param>
        /// <param name="isVoiceEnabled">ボイスを再生するかどうか。</param>
        /// <param name="ct">キャンセルトークン。</param>
        /// <returns>再生を行うタスク。</returns>
        public Task PlayStoryAsync(int id, SystemAsync.AsyncAction<DataModels.Drama, bool, bool> onDrama, SystemAsync.AsyncAction<DataModels.RewardPlan[]> onReward, bool isVoiceEnabled, CancellationToken ct)
        {
            // Runs the iterator as a coroutine and exposes it as a Task for callers.
            return TaskHelper.StartCoroutine(PlayStoryIterator(id, onDrama, onReward, isVoiceEnabled, ct));
        }

        /// <summary>
        /// ストーリーを再生します。
        /// </summary>
        /// <param name="id">ストーリーの ID。</param>
        /// <param name="onDrama">ストーリー再生時に実行する非同期アクション。</param>
        /// <param name="onReward">リワード付与時に実行する非同期アクション。</param>
        /// <param name="isVoiceEnabled">ボイスを再生するかどうか。</param>
        /// <param name="ct">キャンセルトークン。</param>
        /// <returns>再生を行うタスク。</returns>
        private IEnumerator PlayStoryIterator(int id, SystemAsync.AsyncAction<DataModels.Drama, bool, bool> onDrama, SystemAsync.AsyncAction<DataModels.RewardPlan[]> onReward, bool isVoiceEnabled, CancellationToken ct)
        {
            // On a cache hit the stored drama is handed straight to onDrama and no channel is
            // opened. No reward handler and no outline refresh run on this path.
            if (_storyCache.ContainsKey(id))
            {
                yield return onDrama(_storyCache[id], true, isVoiceEnabled, ct);
                yield break;
            }

            // The channel is keyed by the story id and by the currently selected template and skin
            // ids.
            var channel = _valiantModel.GetFriendshipPointStoryChannel(id, _groupModel.SelectedValiantTemplateId, _groupModel.SelectedValiantSkinTemplateId);

            // リッスナーに、完了を待たせたい処理を仕込む
            var listener = new TaskInteraction.Listener<Models.FriendFriendshipPointStoryProgress>();
            // The drama handler also caches the drama under id, so the next play of the same id
            // takes the cache path above.
            listener.SetAsyncHandler<Models.PlayFriendFriendshipPointStoryDrama>(p => OnFriendFriendshipPointStoryProgress(id, p.Drama, onDrama, isVoiceEnabled, ct));
            listener.SetAsyncHandler<Models.ShowFriendFriendshipPointStoryReward>(p => OnShowFriendFriendshipPointStoryReward(p.Rewards, onReward, ct));
            // ContentModels is replaced synchronously. The unread request is fire-and-forget, so
            // the handler returns at once, and HasUnreadStories changes later, only if that
            // request succeeds.
            listener.SetHandler<Models.UpdateFriendFriendshipPointStoryOutlines>(p =>
                {
                    ContentModels = ToContentModels(p.Outlines);
                    _valiantModel.GetFriendshipPointStoryUnreadSkinTemplateIdsAsync(_groupModel.SelectedValiantTemplateId)
                        .OnSuccess(r => HasUnreadStories = r.IsDefaultSkinStoriesUnread || r.SkinTemplateIds.EmptyIfNull().Any())
                        .FireAndForget();
                });

            // The listener is attached before ExecuteAsync, so its handlers are in place for
            // everything the channel reports while it runs.
            channel.AddManualListener(listener);

            // 完了はキャンセルトークンで指定できます。
            yield return channel.ExecuteAsync(ct);
        }

        /// <summary>
        /// キズナストーリー再生進捗を処理します。
        /// </summary>
        /// <param name="id">ストーリー ID</param>
        /// <param name="drama">再生するドラマ。</param>
        /// <param name="onDrama">ストーリー再生時に実行する非同期アクション。</param>
        /// <param name="isVoiceEnabled">ボイスを再生するかどうか。</param>
        /// <param name="ct">キャンセルトークン。</param>
        /// <returns>完了を行うタスク。</returns>
        private Task OnFriendFriendshipPointStoryProgress(int id, DataModels.Drama drama, SystemAsync.AsyncAction<DataModels.Drama, bool, bool> onDrama, bool isVoiceEnabled, CancellationToken ct)
        {
            // The drama is cached before onDrama runs, so it stays cached even if playback throws
            // or is cancelled; a repeated id overwrites the old entry.
            _storyCache[id] = drama;
            return onDrama(drama, true, isVoiceEnabled, ct);
        }

        /// <summary>
        /// Passes the rewards and the token to onReward unchanged and returns its task, so the
        /// channel waits for it.
        /// </summary>
        private Task OnShowFriendFriendshipPointStoryReward(DataModels.RewardPlan[] rewards, SystemAsync.AsyncAction<DataModels.RewardPlan[]> onReward, CancellationToken ct)
        {
            return onReward(rewards, ct);
        }

        /// <summary>
        /// 条件確認ダイアログを表示します。
        /// </summary>
        /// <param name="outline">キズナストーリーアウトライン。</param>
        /// <returns>確認を行うタスク。</returns>
        public Task<string> GetConditionDialogContentAsync(DataModels.ValiantFriendshipPointStoryOutline outline)
        {
            // The typed StartCoroutine completes the returned task with the string the iterator
            // passes to callback.
            return TaskHelper.StartCoroutine<string>(callback => ConfirmConditionsIterator(callback, outline));
        }

        /// <summary>
        /// 条件確認ダイアログを表示します。
        /// </summary>
        /// <param name="callback">実行するコールバック。</param>
        /// <param name="outline">キズナストーリーアウトライン。</param>
        /// <returns>確認を行うタスク。</returns>
        private IEnumerator ConfirmConditionsIterator(Action<string> callback, DataModels.ValiantFriendshipPointStoryOutline outline)
        {
            // One slot per condition, filled by position. Slots for received reward plans and
            // unknown types stay null.
            var conditionStrings = new string[outline.Conditions.Length];
            var tasks = new List<Task>();

            // Pairing each condition with its index lets Read results, which arrive
            // asynchronously, land in their original position whatever order they finish in.
            foreach (var (condition, index) in outline.Conditions.Select((item, index) => (item, index)))
            {
                switch (condition.Discriminator)
                {
                    case DataModels.ValiantFriendshipPointStoryConditionType.Read:
                        // 条件で指定されているヴァリアント … 表示に使うのは名前のみ（レアも定義が変わっているかもしれないため）
                        var read = (DataModels.ValiantFriendshipPointStoryConditionRead)condition;

                        // 条件を達成しているかは考慮しない（してもよいが、どこまで詳しく読み込ませるかが必要になる。がいったん行わない方針にしておく）

                        // 条件を達成しているかを見るために、サーバからはフンイキ台詞を解放している場合の IDを返却してもらっている
                        // 戻ってきたものを渡すだけ
                        tasks.Add(GetRequiredStoryConditionStringAsnyc(conditionStrings, read, index));
                        // Only a task is queued here; its slot is written when the summary request
                        // succeeds.
                        break;

                    case DataModels.ValiantFriendshipPointStoryConditionType.Level:
                        // レベル … 指定レベルを表示するだけ
                        var level = (DataModels.ValiantFriendshipPointStoryConditionLevel)condition;
                        // The required level is inserted into SeeStoryLevelFormat.
                        conditionStrings[index] = string.Format(I2.Loc.ScriptLocalization.TermDefinition_ValiantFriendshipPointStoryPage.SeeStoryLevelFormat, level.RequiredLevel);
                        break;

                    case DataModels.ValiantFriendshipPointStoryConditionType.RewardPlan:
                        // リワードプラン … リワード取得済みかを結果で判定
                        var rewardPlan = (DataModels.ValiantFriendshipPointStoryConditionRewardPlan)condition;

                        // A received reward plan leaves its slot null, which StringBuilder appends
                        // as no text, although the separator for that position is still written.
                        if (rewardPlan.IsReceived)
                        {
                            continue;
                        }

                        // リワードプランを読む
                        var rewardPlanText = rewardPlan.RequireReadRewardPlanName
                            ? $"{string.Format(I2.Loc.ScriptLocalization.TermDefinition_ValiantFriendshipPointStoryPage.SeeStoryRewardPlanFormat, rewardPlan.RewardPlanName)}("
                            : "";

                        // レアリティによる表示を行う場合は表示する
                        var rarityText = rewardPlan.HasRarityRequire
                            ? string.Format(I2.Loc.ScriptLocalization.TermDefinition_ValiantFriendshipPointStoryPage.SeeStoryRarityFormat,
                                rewardPlan.RequiredRarity,
                                (rewardPlan.ExceedRarity ?? ("(" + I2.Loc.ScriptLocalization.TermDefinition_ValiantFriendshipPointStoryPage.AdditionalDisplayFormat + ")")),
                                (rewardPlan.HasLevelRequire
                                    ? ($" {I2.Loc.ScriptLocalization.TermDefinition_ValiantFriendshipPointStoryPage.ConjunctionText} ")
                                    : (string.Format(I2.Loc.ScriptLocalization.TermDefinition_ValiantFriendshipPointStoryPage.NecessityFormat, outline.Conditions.Count(x => x.Discriminator == DataModels.ValiantFriendshipPointStoryConditionType.RewardPlan)))))
                            : "";

                        // レベルによる表示を行う場合は表示する
                        var levelText = rewardPlan.HasLevelRequire
                            ? string.Format(I2.Loc.ScriptLocalization.TermDefinition_ValiantFriendshipPointStoryPage.SeeStoryLevelFormat, rewardPlan.RequiredLevel)
                            : "";

                        // リワードプランを読む場合には最後に ")" で閉じる
                        conditionStrings[index] = rewardPlanText + rarityText + levelText + (rewardPlan.RequireReadRewardPlanName ? ")" : "");
                        // rewardPlanText ends with "(", so ")" is appended under the same flag to
                        // keep them paired. Example: with the name required, no rarity and a level
                        // requirement, the result is name format + "(" + level format + ")". In
                        // the rarity text, a null ExceedRarity becomes the parenthesized
                        // AdditionalDisplayFormat. The third argument is ConjunctionText when a
                        // level is also required; otherwise it is NecessityFormat with the count
                        // of all RewardPlan conditions in the outline, received ones included.
                        break;

                    default:
                        // 対応する条件がない場合は何もしない
                        break;
                }
            }

            // パースが終わった後にまとめて渡す
            yield return tasks.ToArray();

            // The Read tasks were awaited just before this, so their slots are filled when the
            // join starts.
            var conditionString = new StringBuilder();

            // それぞれの条件メッセージをテンプレート文字列でフォーマットをする
            foreach (var (item, index) in conditionStrings.EmptyIfNull().Select((item, index) => (item, index)))
            {
                // 文字列添え字のための改行追加
                if (index != 0)
                {
                    // A newline goes before every entry but the first, which gives one line per
                    // condition.
                    conditionString.Append("\n");
                }

                conditionString.Append(item);
            }

            // Completes the task with the joined text; an outline with no conditions yields an
            // empty string.
            callback(conditionString.ToString());
        }

        /// <summary>
        /// 必要なストーリーの読んだ条件をParse、文字列にして返します。
        /// </summary>
        /// <param name="conditionStrings">作成する文字列。</param>
        /// <param name="c">キズナストーリー条件 - 読む、のデータ。</param>
        /// <param name="index">読む条件のConditionにおけるインデックス。</param>
        private Task GetRequiredStoryConditionStringAsnyc(string[] conditionStrings, DataModels.ValiantFriendshipPointStoryConditionRead c, int index)
        {
            // 対象ストーリーの情報を取得します。
            // キズナストーリーの情報は多い & ページを遷移した際に各キャラクターの要求を行う制作のやり方は良くないため、ここでサーバ取得を行っています。
            // 本来は、キズナストーリーサマリー情報を始めに取得、以降はサーバのvalidationエラー等での更新情報で読み込みに行く方式を取るとよい。
            return _valiantModel.GetFriendshipPointStorySummary(c.StoryId).OnSuccess(x =>
            {
                // 名称変更のキャラクター名リストをもらう（戻り値は1つですが、戻り値にて「 & 」で連結された関係で配列になる）
                var displayTargetValiants = GetValiantNames(
                    x.TemplateIds);

                // The valiant names are joined with AddSeparator and formatted with the story
                // title into this condition's slot of the shared array.
                conditionStrings[index] = string.Format(
                    I2.Loc.ScriptLocalization.TermDefinition_ValiantFriendshipPointStoryPage.SeeStoryConditionFormat,
                    string.Join(
                        I2.Loc.ScriptLocalization.TermDefinition_ValiantFriendshipPointStoryPage.AddSeparator,
                        displayTargetValiants),
                    x.Title
                );
            });
        }

        /// <summary>
        /// ヴァリアント名を取得します。
        /// </summary>
        /// <param name="templateIds">ヴァリアント。</param>
        /// <returns>ヴァリアント名。</returns>
        private string[] GetValiantNames(params int[] templateIds)
        {
            // Names come back in templateIds order. First throws if any id has no matching
            // template master.
            return templateIds.Select(id => _templateMasters.First(master => master.Id == id).DefaultName).ToArray();
        }

        /// <summary>
        /// 通知用データです。
        /// </summary>
        private struct NotifyRecord
        {
            /// <summary>
            /// ヴァリアントの名前。
            /// </summary>
            public string ValiantName;

            /// <summary>
            /// ヴァリアントの画像ID。
            /// </summary>
            public int ValiantImageId;

            /// <summary>
            /// コンテンツモデル郡。
            /// </summary>
            public ValiantFriendshipPointStoryContentModel[] ContentModels;

            /// <summary>
            /// 未読ストーリー有無。
            /// </summary>
            public bool HasUnreadStories;
        }
    }
}
