/*
 * Runs the hospital screen as a state-machine navigation. HospitalGroupModel holds the game and a
 * HospitalGroupSetting whose healing type decides between offense and defense. HospitalNavigator
 * registers a single Hospital state that creates a HospitalPageModel from the group model and
 * shows HospitalPage. It moves to Close once the page's AwaitReturn task completes. An optional
 * common transition delegate supplied by the caller is handed to the base class through
 * GetCommonTransition.
 */
using WelneLio;
using WelneLio.Collections;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.Models;
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using TaskNavigation.Behaviours;
using UniRx;
using UnityEngine;
using TaskNavigation.Navigation;
using TaskStateMachine;

namespace Belsavio.Pages.Hospital
{
	public class HospitalGroupModel
	{
		#region Fields

		private readonly GameModel _game;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Without an explicit setting the group uses HealingType.OffenseSoldier.
		/// </summary>
		public HospitalGroupModel(GameModel game)
			: this(game, new HospitalGroupSetting(DataModels.HealingType.OffenseSoldier))
		{
		}

		public HospitalGroupModel(GameModel game, HospitalGroupSetting setting)
		{
			_game = game;
			InitializingSetting = setting;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Creates a new page model on each call, so each run of the hospital state starts from the
		/// current InitializingSetting.
		/// </summary>
		public HospitalPageModel GetHospital()
		{
			return new HospitalPageModel(this);
		}


		public SoldierModel SoldierModel { get { return _game.Soldier; } }

		public HospitalGroupSetting InitializingSetting { get; set; }

		/// <summary>
		/// The type is tested with HasFlag on the Offense flag rather than with equality, so any
		/// healing type that includes that flag counts as offense.
		/// </summary>
		public bool IsOffense
		{
			get { return DataModels.HealingTypeExtensions.HasFlag(InitializingSetting.Type, DataModels.HealingType.Offense); }
		}

		#endregion Properties
	}

	public class HospitalGroupSetting
	{
		public HospitalGroupSetting(DataModels.HealingType type)
		{
			Type = type;
		}

		public DataModels.HealingType Type { get; private set; }
	}

	public class HospitalNavigator : GroupModelStateMachinePageNavigatorBase<HospitalGroupModel>
	{
		private readonly Func<object, StateMachinePageNavigatorBase, TaskStateMachine.Transition> _commonTransition;

		/// <param name="groupModel">数珠繋ぎで回すすべてのページの情報を保持しているグループモデル。</param>
		/// <param name="commonTransition">遷移のすべてのステップで共通する条件や動作、主にクリックされた画面が変わった時の処理。</param>
		public HospitalNavigator(HospitalGroupModel groupModel, Func<object, StateMachinePageNavigatorBase, TaskStateMachine.Transition> commonTransition = null)
			: base(groupModel)
		{
			_commonTransition = commonTransition;
		}

		/// <summary>
		/// Without a delegate this returns null, which leaves the step with no common transition.
		/// </summary>
		protected override TaskStateMachine.Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			return _commonTransition != null ? _commonTransition(dataContext, pageNavigator) : null;
		}

		/// <summary>
		/// ナビゲーション制御状態を作成します。
		/// </summary>
		protected override void Initialize()
		{
			AddState(HospitalVisualState.Hospital, RunHospital);
		}

		/// <summary>病院画面を実行します。</summary>
		/// <returns>処理のタスク。</returns>
		private Task<TaskStateMachine.TransitionKey> RunHospital(CancellationToken ct)
		{
			return RunAsync<HospitalPage>(GroupModel.GetHospital(), page => HospitalTransition(page), ct);
		}

		/// <summary>
		/// This is the only transition: when AwaitReturn finishes, the next state key is Close, and
		/// Initialize registers no state for that key.
		/// </summary>
		private TaskStateMachine.Transition HospitalTransition(HospitalPage page)
		{
			var transition = new TaskStateMachine.Transition();

			transition.Add(TaskStateMachine.Transition.Item(
				c => page.AwaitReturn(c),
				() => HospitalVisualState.Close
			));
			return transition;
		}
	}

	internal class HospitalVisualState
	{
		public const int Close = 0;
		public const int Hospital = 1;
	}
}
