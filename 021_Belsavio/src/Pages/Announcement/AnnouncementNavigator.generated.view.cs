/*
 * The announcement screens run as a state machine with a list state, a detail state, and a
 * start-up list state that reuses AnnouncementPage with the group model as its data context. On
 * first entry GetInitialState picks the starting state from the group model. Transitions write the
 * chosen announcement id into SelectedOutlineId before moving to detail. Where back from detail
 * goes depends on how the flow was entered: start-up, event, or the plain list.
 */
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.Common;
using Belsavio.DataModels;
using TaskStateMachine;
using TaskNavigation.Navigation;
using WelneLio;

namespace Belsavio.Pages.Announcement
{
    internal class AnnouncementVisualState
    {
        public const int Close = 0;
        public const int Announcement = 1;
        public const int AnnouncementDetail = 2;
        /// <summary>
        /// The start-up state uses 101, apart from the ids 0 to 2, and is registered separately in
        /// InitializeAdditional.
        /// </summary>
        public const int AnnouncementForStartUp = 101;
    }

    /// <summary>
    ///     お知らせ画面遷移の定義
    /// </summary>
    public class AnnouncementNavigator : GroupModelStateMachinePageNavigatorBase<AnnouncementGroupModel>
    {
        readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public AnnouncementNavigator(AnnouncementGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            return _commonTransition?.Invoke(dataContext, pageNavigator) ?? null;
        }

        protected override void Initialize()
        {
            AddState(AnnouncementVisualState.Announcement, RunAnnouncement);
            AddState(AnnouncementVisualState.AnnouncementDetail, RunAnnouncementDetail);
            InitializeAdditional();
        }

        Task<TransitionKey> RunAnnouncement(System.Threading.CancellationToken ct)
        {
            return RunAsync<AnnouncementPage>(AnnouncementTransition, ct);
        }

        Task<TransitionKey> RunAnnouncementDetail(System.Threading.CancellationToken ct)
        {
            return RunAsync<AnnouncementDetailPage>(AnnouncementDetailTransition, ct);
        }
        
        // 以下起動時の自動遷移用
        
        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            // 初回遷移でのみ
            if (stateStack == null)
            {
                // ごあいさつポップから遷移する場合
                if (GroupModel.SelectedOutlineId.HasValue
                    || GroupModel.NavigationType == AnnouncementNavigationType.Event)
                {
                    // Applies only when stateStack is null, that is, on first entry. A preselected
                    // id or Event navigation opens detail directly, and this is checked before
                    // IsStartupNavigated, so a start-up flow with an id still lands on detail. Any
                    // non-null stack is returned unchanged.
                    return EnumerableEx.Singleton(AnnouncementVisualState.AnnouncementDetail);
                }

                if (GroupModel.IsStartupNavigated)
                {
                    // Start-up navigation with no selected id opens the start-up list, whose
                    // return goes to the City page group.
                    return EnumerableEx.Singleton(AnnouncementVisualState.AnnouncementForStartUp);
                }
            }
            return stateStack;
        }

        void InitializeAdditional()
        {
            AddState(
                AnnouncementVisualState.AnnouncementForStartUp,
                RunAnnouncementForStartUpTransition);
        }

        Task<TransitionKey> RunAnnouncementForStartUpTransition(System.Threading.CancellationToken ct)
        {
            // Unlike RunAnnouncement, this passes GroupModel as the page data, which
            // AnnouncementPage casts to AnnouncementGroupModel in OnDataContextChanged.
            return RunAsync<AnnouncementPage>(GroupModel, AnnouncementForStartUpTransition, ct);
        }
        
        // ページ遷移処理群
        
        Transition AnnouncementTransition(AnnouncementPage page)
        {
            var result = new Transition();
            // An item click stores its id and opens detail, a banner click is resolved by
            // GetTransitionActionState, and return maps to Close (0).
            result.Add(Transition.Item<int>(ct => page.AwaitItemClick(ct), announcementId => { return GetAnnouncementVisualState(announcementId, GroupModel); }));
            result.Add(Transition.Item<TransitionAction>(ct => page.AwaitBannerClick(ct),
                transitionAction => { return GetTransitionActionState(transitionAction, GroupModel); }));
            result.Add(Transition.Item(ct => page.AwaitReturn(ct), () => AnnouncementVisualState.Close));
            return result;
        }

        /// <summary>
        /// Works by side effect on the group model. For example, clicking id 42 sets
        /// SelectedOutlineId to 42 and returns state 2, and GetInitialState also treats a set id as
        /// a request for detail.
        /// </summary>
        int GetAnnouncementVisualState(int announcementId, AnnouncementGroupModel groupModel)
        {
            groupModel.SelectedOutlineId = announcementId;
            return AnnouncementVisualState.AnnouncementDetail;
        }

        /// <summary>
        /// An AnnouncementDetail action stores its announcement id and goes to state 2. A Page
        /// action jumps to the named page group. Any other discriminator returns null, not a key.
        /// </summary>
        TransitionKey GetTransitionActionState(TransitionAction transitionAction, AnnouncementGroupModel groupModel)
        {
            switch (transitionAction.Discriminator)
            {
                case TransitionActionType.AnnouncementDetail:
                    var transitionActionAnnouncementDetail = (TransitionActionAnnouncementDetail)transitionAction;
                    groupModel.SelectedOutlineId = transitionActionAnnouncementDetail.AnnouncementId;
                    return new TransitionKey(AnnouncementVisualState.AnnouncementDetail);
                case TransitionActionType.Page:
                    var p = (TransitionActionPage)transitionAction;
                    return new TransitionKey(p.PageGroupName);
            }

            return null;
        }

        Transition AnnouncementForStartUpTransition(AnnouncementPage page)
        {
            var result = new Transition();
            result.Add(Transition.Item<int>(ct => page.AwaitItemClick(ct),
                id => { return GetAnnouncementVisualState(id, GroupModel); }));
            result.Add(Transition.Item<TransitionAction>(ct => page.AwaitBannerClick(ct),
                transitionAction => { return GetTransitionActionState(transitionAction, GroupModel); }));
            // From the start-up list, return goes to the City page group, not Close as in the
            // normal list.
            result.Add(Transition.Item(ct => page.AwaitReturn(ct), () => new TransitionKey("City")));
            return result;
        }

        Transition AnnouncementDetailTransition(AnnouncementDetailPage page)
        {
            var result = new Transition();
            // IsStartupNavigated is checked first, so a start-up flow returns to the start-up list
            // even with Event navigation. Event entry otherwise goes back with PageBack, and
            // everything else returns to the normal list.
            result.Add(Transition.Item(ct => page.AwaitReturn(ct), () =>
            {
                if (GroupModel.IsStartupNavigated)
                {
                    return new TransitionKey(AnnouncementVisualState.AnnouncementForStartUp);
                }

                // イベント画面からの遷移で戻るボタンを押した場合は戻る
                if (GroupModel.NavigationType == AnnouncementNavigationType.Event)
                {
                    return TransitionKey.PageBack;
                }
                
                return new TransitionKey(AnnouncementVisualState.Announcement);
            }));
            // Detail can also jump to any page group by key. It can open the coin shop in the
            // given mode for unlocking, or an event from a ranking event button using its slot,
            // event and league ids; the group model builds the key in both cases.
            result.Add(Transition.Item<string>(ct => page.AwaitPageGroupKey(ct), key => new TransitionKey(key)));
            result.Add(Transition.Item<Belsavio.Pages.ChargeCoinShop.ChargeCoinShopGroupModel.Mode>(ct => page.AwaitChargeCoinShopForUnlockValiants(ct), mode => GroupModel.CreateChargeCoinShopForUnlockValiants(mode)));
            result.Add(Transition.Item<DocumentItemShowRankingEventDetailButtonContentModel>(ct => page.AwaitShowRankingEventDetailButton(ct), model => GroupModel.CreateEventGroupModel(model.SlotId, model.EventId, model.LeagueId)));
            return result;
        }
    }
}
