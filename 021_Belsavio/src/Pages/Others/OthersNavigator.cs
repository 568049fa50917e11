/*
 * State machine navigator for the Others section. Each numbered state runs one page with a model
 * from the group model, plus a transition table built for that page. A table pairs page waits with
 * the key to move to next. A key is a local state number, a string naming a destination outside
 * this navigator, or PageBack. The starting state can be forced to the system gift page, and
 * callers can pass a shared common transition through the constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigation;
using TaskStateMachine;
using UniRx;
using UnityEngine;
using Belsavio.Models;
using Belsavio.ResourceModel;
using Belsavio.Platforms;

namespace Belsavio.Pages.Others
{
    public class OthersNavigator : GroupModelStateMachinePageNavigatorBase<OthersGroupModel>
    {
        /// <summary>
        /// Each constant is both the key registered in Initialize and the number placed in
        /// TransitionKeys by the transition methods, so renumbering a state changes both at once.
        /// </summary>
        private static class States
        {
            public const int Others = 1;
            public const int OthersWorldSelection = 2;
            public const int OthersSystemGift = 3;
            public const int OthersBlacklist = 4;
            public const int OthersGameOption = 5;
            public const int OthersPortableAccount = 6;
            public const int OthersSupport = 7;
            public const int OthersPreload = 8;
            public const int OthersAccount = 9;
        }

        /// <summary>
        /// Optional delegate given by the creator; when it is null there is no common transition.
        /// </summary>
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public OthersNavigator(OthersGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        /// <summary>
        /// Returns the delegate's result for this context and navigator, or null when no delegate
        /// was given.
        /// </summary>
        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            if (_commonTransition != null)
            {
                return _commonTransition(dataContext, pageNavigator);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Registers all nine states, each with a runner method below.
        /// </summary>
        protected override void Initialize()
        {
            AddState(States.Others, RunOthers);
            AddState(States.OthersWorldSelection, RunOthersWorldSelection);
            AddState(States.OthersSystemGift, RunOthersSystemGift);
            AddState(States.OthersBlacklist, RunOthersBlacklist);
            AddState(States.OthersGameOption, RunOthersGameOption);
            AddState(States.OthersPortableAccount, RunOthersPortableAccount);
            AddState(States.OthersSupport, RunOthersSupport);
            AddState(States.OthersPreload, RunOthersPreload);
            AddState(States.OthersAccount, RunOthersAccount);
        }

        /// <summary>
        /// Each runner follows one pattern: page type, that page's model from a GroupModel getter,
        /// and the method that builds its transition table.
        /// </summary>
        Task<TransitionKey> RunOthers(CancellationToken ct)
        {
            return this.RunAsync<OthersPage>(GroupModel.GetOthers(), OthersTransition, ct);
        }

        Task<TransitionKey> RunOthersWorldSelection(CancellationToken ct)
        {
            return this.RunAsync<OthersWorldSelectionPage>(GroupModel.GetOthersWorldSelection(), OthersWorldSelectionTransition, ct);
        }

        Task<TransitionKey> RunOthersSystemGift(CancellationToken ct)
        {
            return this.RunAsync<OthersSystemGiftPage>(GroupModel.GetOthersSystemGift(), OthersSystemGiftTransition, ct);
        }

        Task<TransitionKey> RunOthersBlacklist(CancellationToken ct)
        {
            return this.RunAsync<OthersBlacklistPage>(GroupModel.GetOthersBlacklist(), OthersBlacklistTransition, ct);
        }

        Task<TransitionKey> RunOthersGameOption(CancellationToken ct)
        {
            return this.RunAsync<OthersGameOptionPage>(GroupModel.GetOthersGameOption(), OthersGameOptionTransition, ct);
        }

        Task<TransitionKey> RunOthersPortableAccount(CancellationToken ct)
        {
            return this.RunAsync<OthersPortableAccountPage>(GroupModel.GetOthersPortableAccount(), OthersPortableAccountTransition, ct);
        }

        Task<TransitionKey> RunOthersSupport(CancellationToken ct)
        {
            return this.RunAsync<OthersSupportPage>(GroupModel.GetOthersSupport(), OthersSupportTransition, ct);
        }

        Task<TransitionKey> RunOthersPreload(CancellationToken ct)
        {
            return this.RunAsync<OthersPreloadPage>(GroupModel.GetOthersPreload(), OthersPreloadTransition, ct);
        }

        Task<TransitionKey> RunOthersAccount(CancellationToken ct)
        {
            return this.RunAsync<OthersAccountPage>(GroupModel.GetOthersAccount(), OthersAccountTransition, ct);
        }

        /// <summary>
        /// The gift page is forced only when stateStack is null and InitializingSetting.State is
        /// SystemGift, giving the stack { 3 }. A supplied stack, even an empty one, is returned
        /// unchanged, as is a null stack when the setting is any other state.
        /// </summary>
        protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
        {
            if (stateStack == null
                && GroupModel.InitializingSetting.State == OthersState.SystemGift)
            {
                return new[] { States.OthersSystemGift };
            }
            return stateStack;
        }

        /// <summary>
        /// Turns the OthersState from the menu button into a key. Local screens use state numbers.
        /// Ranking, Profile, Help and Announcement leave by name, and Logout goes to "Startup".
        /// Event and Announcement both go to "Announcement" with a new announcement group model.
        /// Any other value yields null.
        /// </summary>
        Transition OthersTransition(OthersPage page)
        {
            var transition = new Transition();
            transition.Add(Transition.Item(c => page.AwaitButton(c), nextState =>
            {
                if (nextState == OthersState.Ranking)
                {
                    return new TransitionKey("Ranking");
                }
                else if (nextState == OthersState.Logout)
                {
                    return new TransitionKey("Startup");
                }
                else if (nextState == OthersState.WorldSelection)
                {
                    return new TransitionKey(States.OthersWorldSelection);
                }
                else if (nextState == OthersState.SystemGift)
                {
                    return new TransitionKey(States.OthersSystemGift);
                }
                else if (nextState == OthersState.Blacklist)
                {
                    return new TransitionKey(States.OthersBlacklist);
                }
                else if (nextState == OthersState.GameOption)
                {
                    return new TransitionKey(States.OthersGameOption);
                }
                else if (nextState == OthersState.Event || nextState == OthersState.Announcement)
                {
                    return new TransitionKey("Announcement", GroupModel.CreateAnnouncementGroupModel());
                }
                else if (nextState == OthersState.Profile)
                {
                    return new TransitionKey("Profile");
                }
                else if (nextState == OthersState.Help)
                {
                    return new TransitionKey("Help");
                }
                else if (nextState == OthersState.Account)
                {
                    return new TransitionKey(States.OthersAccount);
                }
                else if (nextState == OthersState.Support)
                {
                    return new TransitionKey(States.OthersSupport);
                }
                return null;
            }));
            return transition;
        }

        Transition OthersWorldSelectionTransition(OthersWorldSelectionPage page)
        {
            var transition = new Transition();
            // This item has a wait only and no key selector, unlike the items after it.
            transition.Add(Transition.Item(page.AwaitNavigatedTo));

            transition.Add(Transition.Item(c => page.AwaitReturn(c)
                , () => TransitionKey.PageBack
                ));

            // The World from the page becomes the argument for a new field group model, and
            // navigation leaves by name to "Field".
            transition.Add(Transition.Item(c => page.AwaitRunToEnd(c)
                , world => new TransitionKey("Field", GroupModel.CreateFieldGroupModel(world))
                ));

            return transition;
        }

        /// <summary>
        /// The system gift, blacklist and support tables each hold only a return wait that maps to
        /// PageBack.
        /// </summary>
        Transition OthersSystemGiftTransition(OthersSystemGiftPage page)
        {
            var transition = new Transition();

            transition.Add(Transition.Item(c => page.AwaitReturn(c)
                , () => TransitionKey.PageBack
                ));

            return transition;
        }

        Transition OthersBlacklistTransition(OthersBlacklistPage page)
        {
            var transition = new Transition();

            transition.Add(Transition.Item(c => page.AwaitReturn(c)
                , () => TransitionKey.PageBack
                ));

            return transition;
        }

        /// <summary>
        /// Asset loading moves on to the preload state, whose waits both answer PageBack and so
        /// lead back here.
        /// </summary>
        Transition OthersGameOptionTransition(OthersGameOptionPage page)
        {
            var transition = new Transition();

            transition.Add(Transition.Item(c => page.AwaitAssetLoad(c)
                , () => States.OthersPreload
                ));

            transition.Add(Transition.Item(c => page.AwaitReturn(c)
                , () => TransitionKey.PageBack
                ));

            transition.Add(Transition.Item(c => page.AwaitChangeLanguageAndLogout(c)
                , () =>
                {
                    // Master storage is cleared before the "Startup" key is returned, so startup
                    // runs after the stored data is gone.
                    GroupModel.ClearMasterStorage();
                    return new TransitionKey("Startup");
                }
                ));

            return transition;
        }

        /// <summary>
        /// Besides going back, logging out from the portable account page leaves by name to
        /// "Startup".
        /// </summary>
        Transition OthersPortableAccountTransition(OthersPortableAccountPage page)
        {
            var transition = new Transition();

            transition.Add(Transition.Item(c => page.AwaitReturn(c)
                , () => TransitionKey.PageBack
                ));

            transition.Add(Transition.Item(c => page.AwaitLogout(c)
                , () => new TransitionKey("Startup")
                ));

            return transition;
        }

        Transition OthersSupportTransition(OthersSupportPage page)
        {
            var transition = new Transition();

            transition.Add(Transition.Item(c => page.AwaitReturn(c)
                , () => TransitionKey.PageBack
                ));

            return transition;
        }

        /// <summary>
        /// Both completion of asset loading and the return button answer PageBack.
        /// </summary>
        Transition OthersPreloadTransition(OthersPreloadPage page)
        {
            var transition = new Transition();

            transition.Add(Transition.Item(c => page.AwaitCompleteAssetLoad(c)
                , () => TransitionKey.PageBack
                ));
            
            transition.Add(Transition.Item(c => page.AwaitReturn(c)
                , () => TransitionKey.PageBack
                ));

            return transition;
        }

        Transition OthersAccountTransition(OthersAccountPage page)
        {
            var transition = new Transition();

            transition.Add(Transition.Item(c => page.AwaitReturn(c)
                , () => TransitionKey.PageBack
                ));

            // The page's AwaitPotableAccount wait leads to the portable account state, state 6.
            transition.Add(Transition.Item(c => page.AwaitPotableAccount(c)
                , () => States.OthersPortableAccount
                ));

            return transition;
        }
    }
}
