/*
 * Drives the mission page as a navigator with one registered state: the Mission state builds a
 * MissionPageModel from the group model, runs MissionPage with it, and moves to the Close state
 * once the page's return button is clicked. An optional common transition supplied by the caller
 * is handed to the base class through GetCommonTransition.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using WelneLio;
using UnityEngine;
using System.Reactive.Linq;
using I2.Loc;
using TaskStateMachine;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigation;
using Belsavio.Models;
using Belsavio.DataModels;
using GeneratedCommon;

namespace Belsavio.Pages.Mission
{
    /// <summary>
    /// Integer state keys for the navigator; only Mission gets a handler in Initialize, and Close
    /// is the target reached after return.
    /// </summary>
    class MissionVisualState
    {
        public const int Close = 0;
        public const int Mission = 1;
    }

    public class MissionNavigator : GroupModelStateMachinePageNavigatorBase<MissionGroupModel> 
    {
        readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        public MissionNavigator (
            MissionGroupModel groupModel, 
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null) 
            : base(groupModel)
        {
            this._commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            // Without a supplied delegate this yields null.
            return this._commonTransition != null ? this._commonTransition.Invoke(dataContext, pageNavigator) : null;
        }

        protected override void Initialize()
        {
            this.AddState(MissionVisualState.Mission, this.RunMission);
        }

        Task<TransitionKey> RunMission(CancellationToken ct)
        {
            return this.RunAsync<MissionPage>(this.GroupModel.GetMission(), this.MissionTransition, ct);
        }

        Transition MissionTransition(MissionPage page)
        {
            var transition = new Transition();
            // The transition waits on AwaitReturn, which is tied to the return button's click, and
            // then selects Close.
            transition.Add(
                Transition.Item(
                    c => page.AwaitReturn(c),
                    () => MissionVisualState.Close));
            return transition;
        }
    }
}
