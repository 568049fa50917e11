/*
 * Dialog that runs the whole treasure box opening sequence. When its model is bound, it hands the
 * box to the embedded confirmation panel and starts a coroutine. The coroutine waits for the
 * panel's answer, opens the box through the model, plays the Pop animation and sound, then adds
 * rewards to the list view one by one. After each round the player can open again or go back. A
 * repeat open asks the model for new rewards and loops. CanCloseExternally is false while an open
 * is in progress and true while the dialog waits for the next choice.
 */
using WelneLio;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using WelneLio.ComponentModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using UniRx;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.UI;
using TaskNavigation.Navigatables.Dialogs;
using I2.Loc;
using Belsavio.Models;
using Belsavio.ResourceModel;
using GeneratedCommon.Tasks;
using SystemAsync;

namespace Belsavio.Pages.TreasureBox
{
	[DataContextType(typeof(TreasureBoxInventoryResultDialogModel))]
	public class TreasureBoxInventoryResultDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		private ListView _contentListView;

		[SerializeField]
		private TreasureBoxInventoryConfirmationContent _confirmationContent;
		
		[SerializeField]
		private Animator _treasureAnimator;
		
		[SerializeField]
		private RawImage _closedTreasureImage;
		
		[SerializeField]
		private RawImage _openedTreasureImage;

		[SerializeField]
		private CommonButton _openButton;

		[SerializeField]
		private CommonButton _returnButton;

		private ObservableStateMachineTrigger _stateMachineTrigger;
		
		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(TreasureBoxInventoryResultDialogModel);
			}
		}
		
		protected override void StartInternal()
		{
			this._returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
			// The animator must carry an ObservableStateMachineTrigger behaviour. The coroutine
			// waits on its state-exit events to know when the Pop animation has finished.
			this._stateMachineTrigger = this._treasureAnimator.GetBehaviour<ObservableStateMachineTrigger>();
			this._returnButton.Sound = SoundEffectNames.Cancel;
			this._openButton.Sound = SoundEffectNames.Ok;
		}
		
		private void OnDataInitialized(TreasureBoxInventoryResultDialogModel data)
		{
			// シーン遷移の場合
			if (this == null) { return; }
			// The new model makes the panel show this box. The coroutine's first wait is on this
			// panel's TreasureOpened.
			this._confirmationContent.DataContext = new TreasureBoxInventoryConfirmationContentModel(data.TreasureBox);

			OpenAsync().FireAndForget();
		}
		
		private Task OpenAsync()
		{
			// The coroutine gets CancelOnDestroy as its token and checks it after each awaited
			// step. It is hosted on this GameObject.
			return TaskHelper.StartCoroutine(ShowTreasureBoxOpenIterator(this.CancelOnDestroy), this.gameObject);
		}

		/// <summary>
		/// 報酬取得演出
		/// </summary>
		private IEnumerator ShowTreasureBoxOpenIterator(System.Threading.CancellationToken ct)
		{
			var confirmationTask = this._confirmationContent.TreasureOpened.ToFirstTask(ct);
			yield return confirmationTask;
			if(confirmationTask.Result.Value == false)
			{
				// 取消（キャンセル/戻る）が押されたので終わり
				this.Close();
				yield break;
			}

			// From here until the rewards have been shown, the dialog cannot be closed from
			// outside.
			this.CanCloseExternally = false;

			// Open時に同時に表示されてしまわないように宝箱画像は事前に読み込んでおく
			var imageId = this.ViewModel.ImageId;
			var loadImage1 = this._closedTreasureImage.SetClosedTreasureBoxTextureAsync(this.GetAssetManager(), imageId);
			var loadImage2 = this._openedTreasureImage.SetOpenedTreasureBoxTextureAsync(this.GetAssetManager(), imageId);

			
			// The first open request starts while the images are still loading. The loop below
			// reuses this task rather than asking again.
			var tRewards = this.ViewModel.OpenTreasureBoxAsync();
			yield return tRewards;

			
			// Image load failures are only logged through the ExceptionHandler. The sequence goes
			// on either way.
			var loadCompletedTask = Task.WhenAll(loadImage1, loadImage2);
			if(!loadCompletedTask.IsCompleted)
			{
				yield return loadCompletedTask;
			}

			if (loadImage1.IsFaulted)
			{
				this.GetDataBagValue<ExceptionHandler>().SendUnexpectedExceptionLog(loadImage1.Exception);
			}
			if (loadImage2.IsFaulted)
			{
				this.GetDataBagValue<ExceptionHandler>().SendUnexpectedExceptionLog(loadImage2.Exception);
			}

			// 宝箱の最終確認は消して画像へ
			this._confirmationContent.FadeOut();

			// 宝箱開放
			var firstTriggerName = "Pop";
			this._treasureAnimator.SetTrigger(firstTriggerName);
			// サウンドも宝箱オープン音
			this.Play(SoundEffectNames.OpenTreasureBox);
			// Rewards appear only after the animator has left the state named Pop.
			yield return this._stateMachineTrigger.OnStateExitAsObservable().Where(x => x.StateInfo.IsName(firstTriggerName)).ToFirstTask(ct);
			if (ct.IsCancellationRequested)
			{
				yield break;
			}

			while (true)
			{
				// 継続して報酬の再取得をするためにOpen演出の直後で報酬を取得する
				if(tRewards == null)
				{
					// This runs only on repeat rounds, where tRewards was cleared. The first pass
					// reuses the task started before the Pop animation. Repeat rounds use the Open
					// trigger instead of Pop.
					tRewards = this.ViewModel.OpenTreasureBoxAsync();
					yield return tRewards;

					this._treasureAnimator.SetTrigger("Open");
				}
				var rewards = tRewards.Result;

				// 報酬表示演出
				yield return ShowTreasureBoxAnimationIterator(rewards, ct);
				if (ct.IsCancellationRequested)
				{
					yield break;
				}

				// 次、開けるか
				this.CanCloseExternally = true;
				// t gives true when the Open button is clicked and false when Back is clicked.
				// Both waits use a token source made from ct.
				var t = SystemAsync.AsyncExtensions.First(ct.ToCancellationTokenSourceOneWay(), new SystemAsync.AsyncFunc<bool>[]
				{
					(ct0) => this._openButton.Click.ToFirstTask(ct0).OnSuccess(()=>true),
					(ct0) => this._returnButton.Click.ToFirstTask(ct0).OnSuccess(()=>false),
				});
				yield return t;
				if (ct.IsCancellationRequested)
				{
					yield break;
				}
				if (t.Result == false)
				{
					this.Close();
					break;
				}
				this.CanCloseExternally = false;
				
				// Clearing the task forces a new open request on the next pass. Before that
				// request, the list is emptied and the animator is reset to Idle.
				tRewards = null;
				this._contentListView.DataContext = null;
				this._treasureAnimator.SetTrigger("Idle");
			}
		}

		private IEnumerator ShowTreasureBoxAnimationIterator(IEnumerable<TreasureBoxInventoryResultContentModel> rewards, System.Threading.CancellationToken ct)
		{
			var list = new ObservableCollection<TreasureBoxInventoryResultContentModel>();
			this._contentListView.DataContext = list;
			// The quantity is read again after each open, so the Open button shows the remaining
			// count. For example, 2 left puts 2 in the label. At 0 the button is hidden and only
			// Back remains.
			var quantity = this.ViewModel.TreasureBox.GetOpenableQuantity();
			this._openButton.Label = string.Format(ScriptLocalization.TermDefinition_Common.OpenTimesFormat, quantity);
			this._openButton.gameObject.SetActive(quantity > 0);
			// 500 ms pass in total, in two steps, before the first reward is added.
			yield return Task.Delay(300, ct);
			yield return Task.Delay(200, ct);

			// Each reward is followed by a 60 ms pause and plays its own sound. For example, 10
			// rewards take about 600 ms. Cancellation stops further additions.
			var delay = 60;
			foreach (var r in rewards)
			{
				list.Add(r);
				this.PlayRewardSound(r.Reward);
				yield return Task.Delay(delay, ct);
				if (ct.IsCancellationRequested )
				{
					break;
				}
			}
		}
		
		public TreasureBoxInventoryResultDialogModel ViewModel
		{
			get { return (TreasureBoxInventoryResultDialogModel)this.DataContext; }
		}

		protected override void SetData(object source)
		{
			// this == null tests for a destroyed Unity object. A null source is ignored.
			if (source == null || this == null)
			{
				return;
			}

			var data = source as TreasureBoxInventoryResultDialogModel;
			if (data == null)
			{
				throw new InvalidCastException(string.Concat(source.GetType(), " can't cast Belsavio.Pages.TreasureBox.TreasureBoxInventoryResultDialogModel"));
			}

			base.SetData(source);
			this.SetData(data);
		}

		private void SetData(TreasureBoxInventoryResultDialogModel data)
		{
			// Each bind with a valid model starts a new opening sequence.
			this.OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			
			var d = this.DataContext as TreasureBoxInventoryResultDialogModel;
			if (d == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			
			var d = this.DataContext as TreasureBoxInventoryResultDialogModel;
			if (d == null)
			{
				return;
			}
		}
	}
}
