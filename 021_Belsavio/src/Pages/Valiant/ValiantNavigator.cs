/*
 * Runs the Valiant screens as a state machine. Initialize binds each visual state to a runner, and
 * each runner opens one page type with a page model from the shared group model. A transition
 * builder maps the page's awaitable events to the next state key, often writing selection fields
 * on the group model first so that later states can read them. GetInitialState picks the entry
 * state when no stack is given: another user's Valiant, a requested skill tree, or the hero's
 * sealed or captured status. An optional caller-supplied delegate supplies a common transition for
 * every page.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TaskStateMachine;
using TaskNavigation.Navigation;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// Pages share data through GroupModel: transition callbacks write fields on it, and later
    /// transitions and page models are built from those fields.
    /// </summary>
    public class ValiantNavigator :
        GroupModelStateMachinePageNavigatorBase<ValiantGroupModel>
    {
        /// <summary>
        /// Optional hook passed to the constructor; when it is null, GetCommonTransition yields no
        /// common transition.
        /// </summary>
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;
        public ValiantNavigator(ValiantGroupModel groupModel,
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
                : base(groupModel)
            => _commonTransition = commonTransition;

        /// <summary>
        /// Returns null when no delegate was given, otherwise whatever the delegate builds for this
        /// data context and page navigator.
        /// </summary>
        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator) =>
            _commonTransition == null ? null : _commonTransition(dataContext, pageNavigator);

        /// <summary>
        /// Thirteen states are bound here, one runner each; InitializeAdditional runs last and adds
        /// the two story-selection states.
        /// </summary>
        protected override void Initialize()
        {
            AddState(ValiantVisualState.Valiant, RunValiant);
            AddState(ValiantVisualState.ValiantSkillTree, RunValiantSkillTree);
            AddState(ValiantVisualState.ValiantSelection, RunValiantSelection);
            AddState(ValiantVisualState.ValiantOthers, RunValiantOthers);
            AddState(ValiantVisualState.ValiantStatus, RunValiantStatus);
            AddState(ValiantVisualState.ValiantFriendshipPointStory, RunValiantFriendshipPointStory);
            AddState(ValiantVisualState.ValiantConfirmation, RunValiantConfirmation);
            AddState(ValiantVisualState.ValiantSummon, RunValiantSummon);
            AddState(ValiantVisualState.ValiantSealed, RunValiantSealed);
            AddState(ValiantVisualState.ValiantCaptured, RunValiantCaptured);
            AddState(ValiantVisualState.ValiantSkinSelection, RunValiantSkinSelection);
            AddState(ValiantVisualState.ValiantEquipmentSuiteSymbolSelection, RunValiantEquipmentSuiteSymbolSelection);
            AddState(ValiantVisualState.ValiantEquipmentSuiteSwap, RunValiantEquipmentSuiteSwap);
            InitializeAdditional();
        }

        /// <summary>
        /// Every runner follows one pattern: it takes a page model from GroupModel, opens the page
        /// type, and lets the matching builder turn page events into the TransitionKey that the
        /// task returns.
        /// </summary>
        private Task<TransitionKey> RunValiant(CancellationToken ct)
            => RunAsync<ValiantPage>(GroupModel.GetValiant(), ValiantTransition, ct);

        private Task<TransitionKey> RunValiantSkillTree(CancellationToken ct)
            => RunAsync<ValiantSkillTreePage>(GroupModel.GetValiantSkillTree(), ValiantSkillTreeTransition, ct);

        private Task<TransitionKey> RunValiantSelection(CancellationToken ct)
            => RunAsync<ValiantSelectionPage>(GroupModel.GetValiantSelection(), ValiantSelectionTransition, ct);

        private Task<TransitionKey> RunValiantOthers(CancellationToken ct)
            => RunAsync<ValiantOthersPage>(GroupModel.GetValiantOthers(), ValiantOthersTransition, ct);

        private Task<TransitionKey> RunValiantStatus(CancellationToken ct)
            => RunAsync<ValiantStatusPage>(GroupModel.GetValiantStatus(), ValiantStatusTransition, ct);

        private Task<TransitionKey> RunValiantFriendshipPointStory(CancellationToken ct)
            => RunAsync<ValiantFriendshipPointStoryPage>(GroupModel.GetValiantFriendshipPointStory(), ValiantFriendshipPointStoryTransition, ct);

        private Task<TransitionKey> RunValiantConfirmation(CancellationToken ct)
            => RunAsync<ValiantConfirmationPage>(GroupModel.GetValiantConfirmation(), ValiantConfirmationTransition, ct);

        private Task<TransitionKey> RunValiantSummon(CancellationToken ct)
            => RunAsync<ValiantSummonPage>(GroupModel.GetValiantSummon(), ValiantSummonTransition, ct);

        private Task<TransitionKey> RunValiantSealed(CancellationToken ct)
            => RunAsync<ValiantSealedPage>(GroupModel.GetValiantSealed(), ValiantSealedTransition, ct);

        private Task<TransitionKey> RunValiantCaptured(CancellationToken ct)
            => RunAsync<ValiantCapturedPage>(GroupModel.GetValiantCaptured(), ValiantCapturedTransition, ct);

        private Task<TransitionKey> RunValiantSkinSelection(CancellationToken ct)
            => RunAsync<ValiantSkinSelectionPage>(GroupModel.GetValiantSkinSelection(), ValiantSkinSelectionTransition, ct);

        private Task<TransitionKey> RunValiantEquipmentSuiteSymbolSelection(CancellationToken ct)
            => RunAsync<ValiantEquipmentSuiteSymbolSelectionPage>(GroupModel.GetValiantEquipmentSuiteSymbolSelection(), ValiantEquipmentSuiteSymbolSelectionTransition, ct);

        private Task<TransitionKey> RunValiantEquipmentSuiteSwap(CancellationToken ct)
            => RunAsync<ValiantEquipmentSuiteSwapPage>(GroupModel.GetValiantEquipmentSuiteSwap(), ValiantEquipmentSuiteSwapTransition, ct);

        /// <summary>
        /// Starts the inventory music without awaiting it, then registers the two story-selection
        /// states.
        /// </summary>
        private void InitializeAdditional()
        {
            ((IAudioConsumer)MainScene).Play(MusicNames.Inventory).FireAndForget();
            AddState(ValiantVisualState.ValiantStorySelection, RunValiantStorySelection);
            AddState(ValiantVisualState.ValiantSkinStorySelection, RunValiantSkinStorySelection);
        }

        /// <summary>
        /// Reuses the selection page and its transition builder, but with a page model constructed
        /// from GroupModel each time the state is entered, not fetched by a getter.
        /// </summary>
        private Task<TransitionKey> RunValiantStorySelection(CancellationToken ct)
            => RunAsync<ValiantSelectionPage>(new ValiantSelectionPageModel(GroupModel), ValiantSelectionTransition, ct);

        /// <summary>
        /// Same reuse for skins: the skin selection page and its transition builder with a
        /// story-specific page model.
        /// </summary>
        private Task<TransitionKey> RunValiantSkinStorySelection(CancellationToken ct)
            => RunAsync<ValiantSkinSelectionPage>(new ValiantSkinStorySelectionPageModel(GroupModel), ValiantSkinSelectionTransition, ct);
        
        /// <summary>
        /// Order matters because the first match wins. Example: the stack is null, there is no
        /// other user, RequiredSkillTree is false and the hero is Captured, so the result is
        /// {ValiantCaptured}. A non-null stack is returned unchanged, but the hero is still read
        /// and cast whenever the first two checks do not return.
        /// </summary>
        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        { 
            // 他人のヴァリアントを開く場合、初期ステートは他人のヴァリアント画面
            if (stateStack == null && GroupModel.OtherUser != null)
                return new int[] { ValiantVisualState.ValiantOthers };
            // スキルツリーが要求されている場合、初期ステートはスキルツリー
            if (stateStack == null && GroupModel.InitializingSetting.RequiredSkillTree)
                return new int[] {ValiantVisualState.ValiantSkillTree};
            
            // ステータス確認
            var hero = (ValiantHero)GroupModel.ValiantModel.Repository.Hero.Item;
            // 封印されて要る場合、初期ステートは封印画面
            if (stateStack == null && hero.StatusType == HeroStatusType.Sealed)
                return new int[] { ValiantVisualState.ValiantSealed };
            
            // 捕獲されている場合、初期ステートは捕獲画面
            if (stateStack == null && hero.StatusType == HeroStatusType.Captured)
                return new int[] { ValiantVisualState.ValiantCaptured };

            // Here stateStack is returned as given, including null when it was null and the hero
            // is neither sealed nor captured.
            return stateStack;
        }

        private Transition ValiantTransition(ValiantPage page)
        {
            var tran = new Transition();

            // AwaitNavigatedTo is registered without a target key, unlike the button events below.
            tran.Add(Transition.Item(page.AwaitNavigatedTo));

            tran.Add(Transition.Item(page.AwaitStatusButton, () => ValiantVisualState.ValiantStatus));

            tran.Add(Transition.Item(page.AwaitSkillButton, () => ValiantVisualState.ValiantSkillTree));

            // Story を開く場合
            tran.Add(Transition.Item(page.AwaitValiantStoryButton, () =>
            {
                // SelectionMode must be set before entering the selection page, because
                // ValiantSelectionTransition uses it to pick where an item click leads; Story
                // sends clicks to the friendship point story page.
                GroupModel.SelectionMode = ValiantSelectionMode.Story;
                GroupModel.SelectedStoryGroupType = ValiantFriendshipPointStoryGroupType.First;
                // The story path also clears the selected skin id and the selection view position,
                // so the list opens without a carried-over skin or position.
                GroupModel.SelectedValiantSkinTemplateId = default(int?);
                GroupModel.ValiantSelectionViewPosition = default(float?);
            }, to: ValiantVisualState.ValiantStorySelection));

            // 変更方法を見る場合
            tran.Add(Transition.Item(page.AwaitValiantSelectionButton, () =>
            {
                // Change mode sends item clicks to the confirmation page; this path resets the tab
                // and view position but leaves the selected skin id untouched.
                GroupModel.SelectionMode = ValiantSelectionMode.Change;
                // タブにメインをセットする
                GroupModel.SelectedStoryGroupType = ValiantFriendshipPointStoryGroupType.First;
                GroupModel.ValiantSelectionViewPosition = default(float?);
            }, to: ValiantVisualState.ValiantSelection));

            // 装備スロットが選択された場合 装備画面を開く
            tran.Add(Transition.Item(page.AwaitEquipmentSlotSelected, 
                (EquipmentSlot slot) => GroupModel.CreateEquipmentTransitionKey(slot)));

            // 装備画面に進む場合
            tran.Add(Transition.Item(page.AwaitEquipmentChanging,
                (EquipmentSlot slot) => GroupModel.CreateEquipmentTransitionKey(slot, true)));

            // Uses a string-named key rather than a ValiantVisualState constant, as the summon and
            // captured pages also do.
            tran.Add(Transition.Item(page.AwaitHeroStatusChanged, () => new TransitionKey("Valiant")));

            // Opens the skin selection state directly; no selection mode is set on this path.
            tran.Add(Transition.Item(page.AwaitSkinSelection, () => ValiantVisualState.ValiantSkinSelection));

            // 累積装備のシンボル選択かスワップを開くとき
            tran.Add(Transition.Item(page.AwaitEquipmentSuiteSymbolSelection, (ValiantEquipmentSuiteMenuResult result) =>
            {
                GroupModel.SelectedEquipmentSuiteId = result.SuiteId;
                // Only Symbol and Swap open a page. Any other result type returns None. The
                // suite id is stored first so that states 12 and 13 can read it.
                if (result.Type == ValiantEquipmentSuiteMenuResult.ResultType.Symbol) return new TransitionKey(ValiantVisualState.ValiantEquipmentSuiteSymbolSelection);
                if (result.Type == ValiantEquipmentSuiteMenuResult.ResultType.Swap) return new TransitionKey(ValiantVisualState.ValiantEquipmentSuiteSwap);
                return TransitionKey.None;
            }));
            
            // ストーリーを開く場合
            tran.Add(Transition.Item(page.AwaitCurrentValaintStorySelection, () => ValiantVisualState.ValiantFriendshipPointStory));
            tran.Add(Transition.Item(page.AwaitCurrentValaintStorySelection, () => ValiantVisualState.ValiantFriendshipPointStory));

            return tran;
        }

        /// <summary>
        /// The skill tree has a single exit, and it goes straight to the main Valiant state, not
        /// PageBack.
        /// </summary>
        private Transition ValiantSkillTreeTransition(ValiantSkillTreePage page)
        {
            var tran = new Transition();
            
            tran.Add(Transition.Item(page.AwaitReturn, () => ValiantVisualState.Valiant));

            return tran;
        }

        private Transition ValiantSelectionTransition(ValiantSelectionPage page)
        {
            var tran = new Transition();

            // Registered without a target, as on the main page.
            tran.Add(Transition.Item(page.AwaitNavigatedTo));

            // ヴァリアントをタップで詳細に遷移
            tran.Add(Transition.Item(page.AwaitItemClicked, (int templateId) => {
                // The target after this lambda is chosen from SelectionMode when the builder runs,
                // not when the item is clicked. Example: after entering in Story mode, a click on
                // template 5 stores 5, clears the skin id and goes to the friendship point story
                // page; in Change mode it stores 5 and goes to confirmation.
                GroupModel.SelectedValiantTemplateId = templateId;
                // ストーリーから詳細に戻るときはスキンもクリアする
                if (GroupModel.SelectionMode == ValiantSelectionMode.Story)
                    GroupModel.SelectedValiantSkinTemplateId = default(int?);
            }, GroupModel.SelectionMode == ValiantSelectionMode.Story ? ValiantVisualState.ValiantFriendshipPointStory : ValiantVisualState.ValiantConfirmation));
            
            // ショップに遷移
            tran.Add(Transition.Item(page.AwaitValiantShopClick,
                () => GroupModel.CreateChargeCoinShopForUnlockValiants()));

            // 戻る
            tran.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            
            return tran;
        }

        private Transition ValiantOthersTransition(ValiantOthersPage page)
        {
            var tran = new Transition();
            
            // Another user's Valiant has a single exit, to the Close key.
            tran.Add(Transition.Item(page.AwaitReturn, () => ValiantVisualState.Close));

            return tran;
        }

        /// <summary>
        /// The status page only returns to the previous page.
        /// </summary>
        private Transition ValiantStatusTransition(ValiantStatusPage page)
        {
            var tran = new Transition();

            tran.Add(Transition.Item(page.AwaitNavigatedTo));

            tran.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));

            return tran;
        }

        /// <summary>
        /// The story page either goes back or opens the skin story selection.
        /// </summary>
        private Transition ValiantFriendshipPointStoryTransition(ValiantFriendshipPointStoryPage page)
        {
            var tran = new Transition();
            
            tran.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));

            // The assignment lambda sets Story mode before the skin story selection opens, so
            // Story mode also holds on the skin path.
            tran.Add(Transition.Item(page.AwaitSelectSkin, () => GroupModel.SelectionMode = ValiantSelectionMode.Story, to: ValiantVisualState.ValiantSkinStorySelection));
            
            return tran;
        }

        private Transition ValiantConfirmationTransition(ValiantConfirmationPage page)
        {
            var tran = new Transition();

            // Example: playMovie true leads to the summon movie state; false returns straight to
            // the main Valiant state.
            tran.Add(Transition.Item(page.AwaitSelect, (bool playMovie) => playMovie ? ValiantVisualState.ValiantSummon : ValiantVisualState.Valiant));

            tran.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));

            return tran;
        }

        private Transition ValiantSummonTransition(ValiantSummonPage page)
        {
            var tran = new Transition();

            // When the movie ends, the string-named "Valiant" key is returned, as on a hero status
            // change.
            tran.Add(Transition.Item(page.AwaitEndMovie, () => new TransitionKey("Valiant")));

            return tran;
        }

        /// <summary>
        /// The sealed page has two exits, changing the Valiant or opening the hero's story; unlike
        /// the main page's story path, the selected skin id is not cleared here.
        /// </summary>
        private Transition ValiantSealedTransition(ValiantSealedPage page)
        {
            var tran = new Transition();
            
            // ヴァリアントに変更する画面へ
            tran.Add(Transition.Item(page.AwaitValiantSelectionButton,
                () =>
                {
                    GroupModel.SelectionMode = ValiantSelectionMode.Change;
                    GroupModel.SelectedStoryGroupType = ValiantFriendshipPointStoryGroupType.First;
                    GroupModel.ValiantSelectionViewPosition = default(float?);
                }, to: ValiantVisualState.ValiantSelection));
                
            // 主人公のストーリーへ
            tran.Add(Transition.Item(page.AwaitStoryButtonAsync, () =>
            {
                GroupModel.SelectionMode = ValiantSelectionMode.Story;
                GroupModel.SelectedStoryGroupType = ValiantFriendshipPointStoryGroupType.First;
                GroupModel.ValiantSelectionViewPosition = default(float?);
                }, to: ValiantVisualState.ValiantStorySelection));

            return tran;
        }
        
        private Transition ValiantCapturedTransition(ValiantCapturedPage page)
        {
            var tran = new Transition();

            // 解除された状態への遷移条件と遷移先
            tran.Add(Transition.Item(page.AwaitHeroStatusChanged, () => new TransitionKey("Valiant")));

            // 捕獲の確認への遷移条件と遷移先
            tran.Add(Transition.Item(page.AwaitMailButton, (UserOutline user) => GroupModel.CreateReportTransitionKey(user)));

            // ストーリーを開く場合
            tran.Add(Transition.Item(page.AwaitStoryButton, () =>
            {
                // Same Story setup as the sealed page, again without clearing the skin id.
                GroupModel.SelectionMode = ValiantSelectionMode.Story;
                GroupModel.SelectedStoryGroupType = ValiantFriendshipPointStoryGroupType.First;
                GroupModel.ValiantSelectionViewPosition = default(float?);
            }, to: ValiantVisualState.ValiantStorySelection));

            return tran;
        }

        /// <summary>
        /// Both exits go back a page; when a skin is chosen, its template id (which may be null) is
        /// written to SelectedValiantSkinTemplateId before going back.
        /// </summary>
        private Transition ValiantSkinSelectionTransition(ValiantSkinSelectionPage page)
        {
            var tran = new Transition();
            
            tran.Add(Transition.Item(page.AwaitNavigatedTo));

            // 戻る
            tran.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));
            
            // ヴァリアントタップでスキン変更
            tran.Add(Transition.Item(page.AwaitChangeSkin,
                (int? skinTemplateId) => GroupModel.SelectedValiantSkinTemplateId = skinTemplateId,
                TransitionKey.PageBack));

            return tran;
        }

        /// <summary>
        /// The suite id this page works on was stored on GroupModel by the main page's suite menu
        /// before entry; finishing the symbol change and plain return both go back a page.
        /// </summary>
        private Transition ValiantEquipmentSuiteSymbolSelectionTransition(ValiantEquipmentSuiteSymbolSelectionPage page)
        {
            var tran = new Transition();
            
            tran.Add(Transition.Item(page.AwaitNavigatedTo));

            // シンボル変更を終了して戻る
            tran.Add(Transition.Item(page.AwaitSymbolChanged, () => TransitionKey.PageBack));

            // 戻る
            tran.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));

            return tran;
        }

        /// <summary>
        /// Same shape as the symbol page: swapping and returning both go back a page, using the
        /// suite id stored before entry.
        /// </summary>
        private Transition ValiantEquipmentSuiteSwapTransition(ValiantEquipmentSuiteSwapPage page)
        {
            var tran = new Transition();

            tran.Add(Transition.Item(page.AwaitNavigatedTo));

            // スワップして戻る
            tran.Add(Transition.Item(page.AwaitSwapButton, () => TransitionKey.PageBack));

            // 戻る
            tran.Add(Transition.Item(page.AwaitReturn, () => TransitionKey.PageBack));

            return tran;
        }
    }
}
