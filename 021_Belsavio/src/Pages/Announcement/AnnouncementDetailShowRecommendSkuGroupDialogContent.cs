/*
 * A Unity view with a labelled button that opens a recommend-item coin shop dialog for the item's
 * sku group. On click, OnClickAsync runs OnClickIterator as a task through
 * TaskHelper.StartCoroutine and is not awaited. The iterator builds the dialog model, sets it up
 * with the PaymentController and SkuGroupMasterId, and shows it in the dialog group only if setup
 * neither faulted nor was cancelled. CancelOnUnsubscribed is passed as the token throughout.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.Common;
using Belsavio.Platforms.Payment;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Announcement
{
	[DataContextType(typeof(DocumentItemShowRecommendSkuGroupDialogContentModel))]
	public partial class AnnouncementDetailShowRecommendSkuGroupDialogContent
		: CommonView, IComposite, IDataContextType, IDialogUser
	{
		[SerializeField]
		private CommonButton _button;

		Type IDataContextType.DataContextType => typeof(DocumentItemShowRecommendSkuGroupDialogContentModel);
		public DocumentItemShowRecommendSkuGroupDialogContentModel ViewModel => (DocumentItemShowRecommendSkuGroupDialogContentModel)DataContext;

		private void OnStart()
		{
			DataContextChanged
				.Subscribe(dc =>
				{
					if (ViewModel is null) { return; }
					SetBindingThis(ViewModel);
					SetLabel(ViewModel?.Label);
				});

			if (ViewModel is not null)
			{
				SetBindingThis(ViewModel);
				SetLabel(ViewModel?.Label);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}

		private void SetBindingThis(DocumentItemShowRecommendSkuGroupDialogContentModel value)
		{
			DataContextDisposables.Add(
				_button.Click.Subscribe(_ =>
				{
					OnClickAsync(value, CancelOnUnsubscribed).FireAndForget();
				}));
		}

		private void SetLabel(string value)
		{
			_button.Label = value;
		}

		private Task OnClickAsync(DocumentItemShowRecommendSkuGroupDialogContentModel vm, CancellationToken ct)
		{
			// Wraps the iterator in a Task, so the caller can hand it to FireAndForget, and passes
			// the same token to both the wrapper and the iterator.
			return TaskHelper.StartCoroutine(OnClickIterator(vm, ct), ct, null);
		}

		/// <summary>
		/// The recommended item dialog of the document's sku group, once its lineup is set up.
		/// </summary>
		private System.Collections.IEnumerator OnClickIterator(DocumentItemShowRecommendSkuGroupDialogContentModel vm, CancellationToken ct)
		{
			var dm = this.GetDataBagValue<DialogModelFactory>().CreateChargeCoinShopRecommendItem(true);
			// The factory and the PaymentController are both read from the data bag, and the setup
			// task is yielded before its state is checked on the next line.
			var setup = dm.SetupAsync(this.GetDataBagValue<PaymentController>(), vm.SkuGroupMasterId, ct);
			yield return setup;
			// A faulted or cancelled setup ends the iterator without showing the dialog, so
			// nothing appears on screen in that case.
			if (setup.IsFaulted || setup.IsCanceled) yield break;
			yield return this.GetDialogGroup().ShowDialogAsync(dm, ct);
		}
	}
}
