/*
 * Runs the field page as a state machine: a plain field state in which the page runs until the
 * player picks something, plus three dialog states (boss march, march and rally promotion) shown
 * on top of that same page. FieldTransition turns each field result or side-menu click into a
 * transition key. The key leads either to one of those dialog states or to another page group,
 * with a model built by the group model. The group model's march destination is the shared state:
 * FieldTransition stores it before a dialog state, the boss dialog reads it, and both promotion
 * paths clear it. On resume, GetInitialState falls back to the field state when a dialog state
 * would lack that destination.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using WelneLio;
using WelneLio.Inventories;
using UnityEngine;
using UniRx;
using GeneratedCommon.Tasks;
using Belsavio.Models;
using FieldObjectSelection = Belsavio.Models.FieldObjectSelection;
using TaskNavigation.Navigation;
using TaskStateMachine;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Pages.Alliance;
using Belsavio.Pages.AllianceOperation;
using OperationType = Belsavio.Pages.AllianceOperation.OperationType;
using System.Collections.Generic;
using Belsavio.Pages.CrystalCastle;
using SystemAsync;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Field
{
	public partial class FieldNavigator : GroupModelStateMachinePageNavigatorBase<FieldGroupModel>
	{
		/// <summary>
		/// Optional hook from the owner; when it is null, GetCommonTransition yields no common
		/// transition.
		/// </summary>
		private readonly Func<object, StateMachinePageNavigatorBase, Transition> _commonTransition;

		public FieldNavigator(
			FieldGroupModel groupModel, 
			Func<object, StateMachinePageNavigatorBase, Transition> commonTransition = null)
			: base(groupModel)
		{
			_commonTransition = commonTransition;
		}

		/// <summary>
		/// Hands the data context and page navigator to the injected hook so the owner can supply
		/// transitions shared across pages; returns null when no hook was given.
		/// </summary>
		protected override Transition GetCommonTransition(object dataContext, StateMachinePageNavigatorBase pageNavigator)
		{
			return _commonTransition != null 
				? _commonTransition(dataContext, pageNavigator)
				: null;
		}
		
		protected override void Initialize()
		{
			AddState(FieldVisualState.Field, RunField);
			
			InitializeAdditional();
		}

		/// <summary>
		/// Runs the field page itself and waits for one of the transitions that FieldTransition
		/// registers to produce a key.
		/// </summary>
		private Task<TransitionKey> RunField(CancellationToken ct)
		{
			return RunAsync<FieldPage>(FieldTransition, ct);
		}
		
		private void InitializeAdditional()
		{
			AddState(FieldVisualState.MarchFieldBoss, RunMarchFieldBoss);
			AddState(FieldVisualState.March, RunMarch);
			AddState(FieldVisualState.RallyPromotion, RunPromote);
		}
		
		/// <summary>
		/// Only the top (last) entry of the stack decides the rewrite; any other stack, including
		/// null, is returned unchanged.
		/// </summary>
		protected override IEnumerable<int> GetInitialState(IEnumerable<int> stateStack)
		{
			// Resuming into the boss (100) or march dialog (101) needs a stored destination; with
			// none, the stack is replaced by the plain field state.
			if(stateStack != null && (stateStack.Last() == FieldVisualState.March || stateStack.Last() == FieldVisualState.MarchFieldBoss)
			   && GroupModel.MarchDestination == null)
			{
				return EnumerableEx.Singleton(FieldVisualState.Field);
			}

			// The promotion popup is not restored on resume: the stored destination is dropped,
			// and a stack ending in RallyPromotion becomes just the Field state.
			if (stateStack != null && stateStack.Last() == FieldVisualState.RallyPromotion)
			{
				GroupModel.ClearMarchDestination();
				return EnumerableEx.Singleton(FieldVisualState.Field);
			}
			
			return stateStack;
		}

		/// <summary>
		/// Runs inside the already open field page rather than opening a new one; the page's march
		/// flow gets the tutorial flag and a factory that builds the boss dialog arguments on
		/// demand.
		/// </summary>
		private Task<TransitionKey> RunMarchFieldBoss(CancellationToken ct)
		{
			return RunInPageAsync<FieldPage>(ct0 =>
			{
				var page = CurrentPage as FieldPage;
				return page.MarchAsync(
					GroupModel.IsSinglePlayerTutorial, 
					c => CreateFieldBossDialogArgsAsync(page, c),
					ct0);
			}, ct);
		}

		/// <summary>
		/// Wraps the coroutine in a task so the page can await the arguments; the coroutine hands
		/// them back through setResult once they are built.
		/// </summary>
		private Task<FieldDialogArgs<FieldBossDialogResult>> CreateFieldBossDialogArgsAsync(FieldPage page, CancellationToken ct)
		{
			return TaskHelper.StartCoroutine<FieldDialogArgs<FieldBossDialogResult>>(setResult => 
				CreateFieldBossDialogArgsIterator(setResult, page, ct));
		}
		
		/// <summary>
		/// Needs MarchDestination to be set, which FieldTransition does before entering this state.
		/// The layout updater tracks the destination while the dialog is open, and onClosing resets
		/// tracking to null.
		/// </summary>
		private System.Collections.IEnumerator CreateFieldBossDialogArgsIterator(
			Action<FieldDialogArgs<FieldBossDialogResult>> setResult, FieldPage page, CancellationToken ct)
		{
			var bossUpdater = page.ViewModel.LayoutModel.Updater;
			bossUpdater.SetTrackingTarget(GroupModel.MarchDestination.Detail);
			var vm = GroupModel.CreateFieldBossDialogModel(bossUpdater);
			var mainScene = page.MainScene;
			
			// The boss texture is loaded before any callback is wired, so a cancellation during
			// that wait aborts here without touching the page.
			yield return page.PreloadFieldBossTextureAsync(vm.BossDetail.FieldBoss.FieldBossMaster.ImageId);
			ct.ThrowIfCancellationRequested();

			// Derived from the position-changed stream and ct, this token becomes the dialog's
			// token and is disposed once the dialog has closed.
			var subscribedToken =
				page.ViewModel.LayoutModel.Position.ModelPositionChanged.ToCancellationToken(ct);

			Action onDataContextChanging = () =>
			{
				// ダイアログ開くのをキャンセルしてメニューページを離れる時に
				// 設定を戻すとメニューページの表示と重なって
				// 背景が見えてしまうのでキャンセル判定で修正
				if (subscribedToken.CancellationToken.IsCancellationRequested)
				{
					return;
				}
				
				// Hides the page background and the main scene's header and footer while the
				// dialog shows; onClosing restores them.
				page.SetActiveBackground(false);
				
				mainScene
					.SetHeaderFooterActive(false, true, 0.1f);
			};
			
			var onClosing = new Action(() =>
			{
				mainScene
					.SetHeaderFooterActive(true, true);
				
				page.SetActiveBackground(true);
			
				bossUpdater.SetTrackingTarget(null);
				
			});

			AsyncFunc<FieldBossDialogResult, TransitionKey> onClosedAsync = (res, ct0) =>
			{
				subscribedToken.Dispose();

				// Only a real boss march outside the tutorial, with auto-tracking on, records the
				// job for tracking; every result returns PageBack to the field state.
				switch (res.Type)
				{
					case FieldBossDialogResultType.MarchFieldBoss:
						if (GroupModel.IsSinglePlayerTutorial)
						{
							break;
						}
		
						if (page.ViewModel.LayoutModel.OptionModel.IsAutomaticallyTrackingOperation)
						{
							page.ViewModel.TrackJobId = res.Job.Id;
						}

						break;
					case FieldBossDialogResultType.Cancel:
						break;
					default:
						break;
				}

				return Task.FromResult(TransitionKey.PageBack);
			};
			
			setResult(new FieldDialogArgs<FieldBossDialogResult>(
				vm, onDataContextChanging, onClosing, onClosedAsync, subscribedToken.CancellationToken));
		}
		
		private Task<TransitionKey> RunMarch(CancellationToken ct)
		{
			return RunInPageAsync<FieldPage>(ct0 =>
			{
				var page = CurrentPage as FieldPage;
				return page.MarchAsync(
					GroupModel.IsSinglePlayerTutorial, 
					c => CreateFieldMarchDialogArgsAsync(page, c),
					ct0);
			}, ct);
		}

		/// <summary>
		/// Unlike the boss version, the arguments are built at once without a coroutine; the dialog
		/// model gets the position-changed stream directly, and the caller's ct becomes the dialog
		/// token.
		/// </summary>
		private Task<FieldDialogArgs<FieldMarchDialogResult>> CreateFieldMarchDialogArgsAsync(FieldPage page, CancellationToken ct)
		{
			var positionChanged = page.ViewModel.LayoutModel.Position.ModelPositionChanged;
			var vm = GroupModel.CreateFieldMarchDialogModel(positionChanged);
			
			Action onDataContextChanging = () =>
			{
				page.SetActiveBackground(false);
			};
			
			Action onClosing = () =>
			{
				page.SetActiveBackground(true);
			};

			AsyncFunc<FieldMarchDialogResult, TransitionKey> onClosedAsync = (res, ct0) =>
			{
				switch (res.Type)
				{
					case FieldMarchDialogResultType.March:
						if (GroupModel.IsSinglePlayerTutorial)
						{
							break;
						}

						// A march may come back without a job, so tracking is skipped then; the id
						// is converted with AsInt before it is stored.
						if (page.ViewModel.LayoutModel.OptionModel.IsAutomaticallyTrackingOperation && res.Job != null)
						{
							page.ViewModel.TrackJobId = res.Job.Id.AsInt();
						}
					
						break;
					// Promoting from the march dialog leaves for the sent rally attack list; the
					// destination is cleared first so a later resume finds nothing to reopen.
					case FieldMarchDialogResultType.PromoteRallyAttack:
						var key = new TransitionKey("AllianceOperation",
							GroupModel.CreateAllianceOperationGroupModel(OperationType.SentRallyAttack));
						GroupModel.ClearMarchDestination();
						return Task.FromResult(key);
					case FieldMarchDialogResultType.Cancel:
						break;
					default:
						break;
				}

				return Task.FromResult(TransitionKey.PageBack);
			};
			
			return Task.FromResult(
				new FieldDialogArgs<FieldMarchDialogResult>(vm, onDataContextChanging, onClosing,onClosedAsync, ct));
		}
		
		/// <summary>
		/// Runs the promotion popup inside the field page; here the coroutine yields the transition
		/// key itself instead of dialog arguments.
		/// </summary>
		private Task<TransitionKey> RunPromote(CancellationToken ct)
		{
			return RunInPageAsync<FieldPage>(ct0 =>
			{
				var page = CurrentPage as FieldPage;
				return CreateRallyPromotionDialogArgsAsync(page, ct);
			}, ct);
		}

		private Task<TransitionKey> CreateRallyPromotionDialogArgsAsync(
			FieldPage page, CancellationToken ct)
		{
			return TaskHelper.StartCoroutine<TransitionKey>(c =>
				CreateRallyPromotionDialogArgsIterator(page, ct, c));
		}

		/// <summary>
		/// Shows the promotion popup for the stored destination; a promotion goes to the sent rally attacks, anything
		/// else back to the field. The destination is cleared either way.
		/// </summary>
		private System.Collections.IEnumerator CreateRallyPromotionDialogArgsIterator(
			FieldPage page, CancellationToken ct, Action<TransitionKey> setResult)
		{
			var vm = GroupModel.CreateFieldRallyAttackPromotionDialogModel(null);
			page.SetActiveBackground(false);
			// The modal's task is yielded to wait for it; a true result means the player promoted.
			var resultT = Belsavio.Dialog.DialogExtensions.GetDialogGroup(page).ShowModalResultDialogAsync<bool>(vm, ct);
			yield return resultT;
			page.SetActiveBackground(true);
			GroupModel.ClearMarchDestination();
			setResult(resultT.Result
				? new TransitionKey("AllianceOperation", GroupModel.CreateAllianceOperationGroupModel(OperationType.SentRallyAttack))
				: TransitionKey.PageBack);
		}

		/// <summary>
		/// Builds the field state's transition from two sources, the page finishing with a
		/// FieldResult and a side-menu click; the first to produce a key drives the next state.
		/// </summary>
		private Transition FieldTransition(FieldPage page)
		{
			var t = new Transition();

			t.Add(Transition.Item<FieldResult>(
				(ct) => page.AwaitRunToEnd(ct),
				(FieldResult result) =>
				{
					switch (result.NextState)
					{
						// The destination is stored before entering either march state, because
						// those states read it; a field-boss detail picks the boss dialog, any
						// other detail the ordinary march dialog.
						case FieldObjectSelection.FieldTransition.March:
							GroupModel.SetMarchDestination(result);
							if(result.Detail.Discriminator == FieldDetailType.FieldBoss)
							{
								return new TransitionKey(FieldVisualState.MarchFieldBoss);
							}
							return new TransitionKey(FieldVisualState.March);
						// If the player already promotes one of the target's rally attacks, the
						// first such one opens straight in alliance operations; otherwise the
						// destination is stored and the promotion popup state runs.
						case FieldObjectSelection.FieldTransition.RallyPromotion:
							var info = result.Detail.RallyAttackInfos.Items
								.FirstOrDefault(x => x.IsPromoters);
							if (info != null)
							{
								return new TransitionKey("AllianceOperation",
									GroupModel.CreateAllianceOperationGroupModel(info));
							}

							GroupModel.SetMarchDestination(result);
							return new TransitionKey(FieldVisualState.RallyPromotion);
						case FieldObjectSelection.FieldTransition.City:
							return new TransitionKey("City");
						case FieldObjectSelection.FieldTransition.Alliance:
							var detail = result.Detail;
							// A crystal castle detail opens the crystal castle operation; any
							// other detail opens operations for the detail's user.
							switch (detail.Discriminator)
							{
								case FieldDetailType.CrystalCastle:
									return new TransitionKey("AllianceOperation", 
										GroupModel.CreateAllianceOperationGroupModel(OperationType.CrystalCastel));
								default:
									return new TransitionKey("AllianceOperation",
										GroupModel.CreateAllianceOperationGroupModel(detail.User));
							}
						
						// Reload builds a fresh field group model and enters the Field group
						// again.
						case FieldObjectSelection.FieldTransition.Reload:
							return new TransitionKey("Field",
								GroupModel.CreateFieldGroupModel());
						case FieldObjectSelection.FieldTransition.CrystalCastle:
							return new TransitionKey("CrystalCastle",
								GroupModel.CreateCrystalCastleGroupModel(result));
						case FieldObjectSelection.FieldTransition.ColosseumTeleport:
							return new TransitionKey("ColosseumTeleport");
						// With no promoted rally attack the case breaks and the handler returns
						// null, as it does for any state not listed.
						case FieldObjectSelection.FieldTransition.AllianceAttackDetail:
							var rallyAttackInfo = result.Detail.PromotedRallyAttackInfo.Item;
							if (rallyAttackInfo != null)
							{
								return  new TransitionKey("AllianceOperation",
									GroupModel.CreateAllianceOperationGroupModel(rallyAttackInfo));
							}
							break;
					}

					return null;
				}));

			t.Add(Transition.Item<Belsavio.Pages.SideMenuResult>(
				(ct) => page.AwaitMenuClick(ct),
				(Belsavio.Pages.SideMenuResult x) =>
				{
					// data stays null for menu states not listed, so the key carries only
					// x.NextGroup; GoToField passes the clicked position and job id to the new
					// field model.
					object data = null;
					switch (x.State)
					{
						case Belsavio.Pages.SideMenuResult.NextState.GoToField:
							data = GroupModel.CreateFieldGroupModel(x.Position.AsVector(), x.JobId);
							break;
						case Belsavio.Pages.SideMenuResult.NextState.FieldBossHelp:
							data = GroupModel.CreateAllianceGroupModel(AllianceGroupSetting.ToAllianceFieldBossHelpRequest());
							break;
						case Belsavio.Pages.SideMenuResult.NextState.SentRallyAttack:
							data = GroupModel.CreateAllianceOperationGroupModel(OperationType.SentRallyAttack);
							break;
						case Belsavio.Pages.SideMenuResult.NextState.ReceivedRallyAttack:
							data = GroupModel.CreateAllianceOperationGroupModel(OperationType.ReceivedRallyAttack);
							break;
						case Belsavio.Pages.SideMenuResult.NextState.AllianceMission:
							data = GroupModel.CreateAllianceGroupModel(AllianceGroupSetting.ToAllianceMissionRequest());
							break;
					}

					return new TransitionKey(x.NextGroup, data);
				}
				));
			
			return t;
		}
	}
}
