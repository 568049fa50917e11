/*
 * Runs the troop suite configuration page as a single-state page flow on the group model's state
 * machine. Initialize registers only the TroopsSuiteConfig state. Its runner shows
 * TroopsSuiteConfigPage with a page model from the group model and leaves with PageBack once the
 * page's return watcher finishes. An optional transition supplied by the caller can add common
 * transitions at any point.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.TroopsSuiteConfig
{
    /// <summary>
    /// 見栄え＆部隊編成ページのパスの状態を表す定数
    /// </summary>
    // ReSharper disable once InconsistentNaming
    internal class TroopsSuiteConfigVisualState
    {
        /// <summary>
        /// ページを閉じている状態
        /// </summary>
        public const int Close = 0;

        /// <summary>
        /// 見栄え＆部隊編成ページを表示している状態
        /// </summary>
        public const int TroopsSuiteConfig = 1;
    }

    /// <summary>
    /// 見た目＆部隊編成ページパスの状態を管理する
    /// </summary>
    public class TroopsSuiteConfigNavigator : GroupModelStateMachinePageNavigatorBase<TroopsSuiteConfigGroupModel>
    {
        /// <summary>
        /// Optional; when it is null, GetCommonTransition returns null.
        /// </summary>
        private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

        /// <summary>
        /// ステートマシンページナビゲータを初期化する
        /// </summary>
        /// <param name="groupModel">グループモデル</param>
        /// <param name="commonTransition">任意のタイミングで遷移を受付るメソッド</param>
        public TroopsSuiteConfigNavigator(TroopsSuiteConfigGroupModel groupModel,
            Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
            : base(groupModel)
        {
            _commonTransition = commonTransition;
        }

        protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
        {
            return _commonTransition?.Invoke(dataContext, pageNavigator);
        }

        protected override void Initialize()
        {
            // State 1 is the only registered state; Close has no runner here.
            AddState(TroopsSuiteConfigVisualState.TroopsSuiteConfig, RunTroopsSuiteConfig);
        }

        private Task<TransitionKey> RunTroopsSuiteConfig(CancellationToken ct)
        {
            return RunAsync<TroopsSuiteConfigPage>(
                GroupModel.GetTroopsSuiteConfig(), TroopsSuiteConfigTransition, ct);
        }

        /// <summary>
        /// AwaitReturn finishes once leaving through the return button is accepted, or on
        /// cancellation, and that completion maps to PageBack.
        /// </summary>
        private Transition TroopsSuiteConfigTransition(TroopsSuiteConfigPage page)
        {
            var t = new Transition();
            t.Add(Transition.Item(
                page.AwaitReturn,
                () => TransitionKey.PageBack
            ));
            return t;
        }
    }
}
