/*
 * Shows why a hero is locked and, when an item can unlock it, offers a button that leads to that
 * item's shop. StartInternal sets the title and close label and runs OnStart, which binds the
 * current model and binds again on each data context change. Binding sets the description and
 * picks the unlock button's label and visibility from the model's unlock type. A click starts a
 * coroutine: a charge-coin unlock runs the shop setup behind the loading screen and closes with
 * ReloadUnlock on success, a point-shop unlock closes at once with GoToPointShop, and the close
 * button closes with None.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Dialog;
using Belsavio.DataModels;
using Belsavio.Platforms.Payment;


namespace Belsavio.Pages.Valiant
{
	[DataContextType(typeof(ValiantUnlockInfoDialogModel))]
	public class ValiantUnlockInfoDialog : ResultDialogBase<ValiantUnlockInfoDialogModel.DialogResult>, IComposite, IDataContextType, IDialogUser
	{
		[SerializeField]
		Text _titleText;

		[SerializeField]
		Text _descriptionText;

		[SerializeField]
		CommonButton _unlockButton;

		[SerializeField]
		CommonButton _closeButton;

		Type IDataContextType.DataContextType { get { return typeof(ValiantUnlockInfoDialogModel); } }
		public ValiantUnlockInfoDialogModel ViewModel { get { return (ValiantUnlockInfoDialogModel)DataContext; } }

		void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel == null)
						return;

					SetBindingThis(ViewModel);
				});
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "ValiantTemplateMaster":
						break;
					case "Mode":
						break;
				}
			});

			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();

			_titleText.text = ScriptLocalization.TermDefinition_ValiantSelectionView.UnlockCondition;
			_closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;

			Disposables.Add(
				_closeButton.Click.Subscribe(_ => Close(ValiantUnlockInfoDialogModel.DialogResult.None)));
		}

		private void SetBindingThis(ValiantUnlockInfoDialogModel value)
		{
			SetMode(value.Type);

			_descriptionText.text = value.Description;

			// The click handler captures value, the model being bound, so it goes into
			// DataContextDisposables with the other per-model subscriptions rather than into
			// Disposables like the close button.
			DataContextDisposables.Add(_unlockButton.Click.Subscribe(_ => UnlockAsync(value).FireAndForget()));
		}

		private void SetMode(ValiantUnlockInfoDialogModel.UnlockType value)
		{
			switch (value)
			{
				case ValiantUnlockInfoDialogModel.UnlockType.Nothing:
					_unlockButton.gameObject.SetActive(false);
					break;
				case ValiantUnlockInfoDialogModel.UnlockType.ChargeCoinShop:
					_unlockButton.Label = ScriptLocalization.TermDefinition_ValiantUnlockInfoDialog.GoToChargeCoinShop;
					_unlockButton.gameObject.SetActive(true);
					break;
				case ValiantUnlockInfoDialogModel.UnlockType.PointShop:
					_unlockButton.Label = ScriptLocalization.TermDefinition_ValiantUnlockInfoDialog.GoToPointShop;
					_unlockButton.gameObject.SetActive(true);
					break;
				// An unknown type hides the button before throwing, so no button set up for
				// another type is left showing.
				default:
					_unlockButton.gameObject.SetActive(false);
					throw new NotImplementedException(value.ToString());
			}
		}

		Task UnlockAsync(ValiantUnlockInfoDialogModel model)
		{
			return TaskHelper.StartCoroutine(UnlockIterator(model, CancelOnUnsubscribed), CancelOnUnsubscribed);
		}

		IEnumerator UnlockIterator(ValiantUnlockInfoDialogModel model, CancellationToken ct)
		{
			switch (model.Type)
			{
				case ValiantUnlockInfoDialogModel.UnlockType.ChargeCoinShop:
					var t = ShowChargeCoinDialog(model, ct);
					yield return t;
					// Checked after the task is yielded so that a cancelled run leaves the dialog
					// open instead of closing it with a result.
					if (ct.IsCancellationRequested)
					{
						yield break;
					}

					// A faulted or cancelled task closes with None, while a completed one carries
					// true and gives ReloadUnlock.
					Close(
						t.Status == TaskStatus.RanToCompletion && t.Result
							? ValiantUnlockInfoDialogModel.DialogResult.ReloadUnlock
							: ValiantUnlockInfoDialogModel.DialogResult.None);
					break;

				case ValiantUnlockInfoDialogModel.UnlockType.PointShop:
					Close(ValiantUnlockInfoDialogModel.DialogResult.GoToPointShop);
					break;
				default:
					throw new NotImplementedException(model.Type.ToString());
			}
		}

		private Task<bool> ShowChargeCoinDialog(ValiantUnlockInfoDialogModel model, CancellationToken ct)
		{
			var dm = this.GetDataBagValue<DialogModelFactory>().CreateChargeCoinShopRecommendItem(true);
			// The cast holds because ChargeCoinShop is only chosen for an item whose discriminator
			// is SkuGroup.
			var id = (BuyableItemIdSkuGroup) model.BuyableItemId;
			var paymentController = this.GetDataBagValue<PaymentController>();

			var c1 = new SystemAsync.AsyncAction(c => dm.SetupAsync(paymentController, id.Id, c));
			var loading1 = this.GetDataBagValue<ILoading>();
			return loading1.LoadingOn(c1, ct).ThenWithTask(_ => Task.Run(() => true));
		}
	}
}
