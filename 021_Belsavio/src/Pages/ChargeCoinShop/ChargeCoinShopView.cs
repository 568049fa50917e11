/*
 * Binds the charge coin shop page model to its screen. StartInternal sets the fixed labels.
 * SetData checks the model type, pushes ChargeCoin and Contents into the views, and then
 * subscribes the buttons and list clicks. SourcePropertyChanged repeats those pushes when the
 * model reports a change. Clicking an item buys it and refreshes the model if the purchase
 * succeeds. The mode button switches mode under a loading overlay and then reloads the banner. The
 * detail button fetches purchase details and shows them through a dialog request that this view
 * puts in its data bag until the close button is clicked.
 */
namespace Belsavio.Pages.ChargeCoinShop
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Reactive.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using GeneratedCommon.Tasks;
	using I2.Loc;
	using WelneLio;
	using WelneLio.UI.Controls;
	using Belsavio.DataModels;
	using Belsavio.Dialog;
	using Belsavio.ResourceModel;
	using TaskNavigation;
	using UnityEngine;
	using UnityEngine.UI;
	using UniRx;
	using Belsavio.Controls;

	[DataContextType(typeof(ChargeCoinShopPageModel))]
	public class ChargeCoinShopView : CommonView, IChargeCoinShopView, IDataContextType, IAssetConsumer, IDialogUser
	{
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private CommonButton _modeSwitchButton;
		[SerializeField]
		private RawImage _modeSwitchButtonImage;
		[SerializeField]
		private Text _chargeCoinLabelText;
		[SerializeField]
		private Text _chargeCoinValueText;
		[SerializeField]
		private VirtualizingGridListView _largeContentListView;
		[SerializeField]
		private Text _largeContentListText;
		[SerializeField]
		private ListView _smallContentListView;
		/// <summary>
		/// Read by index: 0 purchase detail, 1 terms, 2 trade, 3 settlement, so the serialized list
		/// needs at least four entries.
		/// </summary>
		[SerializeField]
		private List<CommonButton> _contentButtons;
		[SerializeField]
		private CommonButton _torvatraChargeButton;
		[SerializeField]
		private CommonButton _closeButton;

		/// <summary>
		/// The source for the banner load in flight; null when no load is pending.
		/// </summary>
		private CancellationTokenSource _loadSwitchBannerCts;

		#region IDataContextType members

		Type IDataContextType.DataContextType
		{
			get { return typeof(ChargeCoinShopPageModel); }
		}

		#endregion

		public CommonButton ShowPurchaseDetailButton { get { return _contentButtons[0]; } }
		public CommonButton ShowTermsOfServiceUrlButton { get { return _contentButtons[1]; } }
		public CommonButton ShowTradeUrlButton { get { return _contentButtons[2]; } }
		public CommonButton ShowSettlementUrlButton { get { return _contentButtons[3]; } }

		protected override void StartInternal()
		{
			base.StartInternal();
			// 表記の定義
			_titleText.text = ScriptLocalization.TermDefinition.PurchaseChargeCoin;
			_chargeCoinLabelText.text = ScriptLocalization.TermDefinition_Common.Gold;
			_largeContentListText.text = ScriptLocalization.TermDefinition_ChargeCoinShopView.ItemIsNotFound;

			_contentButtons[0].Label = ScriptLocalization.TermDefinition.LabelForPurchaseDetail;
			_contentButtons[1].Label = ScriptLocalization.TermDefinition_Common.Terms;
			_contentButtons[2].Label = ScriptLocalization.TermDefinition.LabelForTrade;
			_contentButtons[3].Label = ScriptLocalization.TermDefinition.LabelForSettlement;

			// Trade and settlement show only where the localized label is non-empty, so a blank
			// label hides that button.
			_contentButtons[2].IsVisible = !string.IsNullOrEmpty (ScriptLocalization.TermDefinition.LabelForTrade);
			_contentButtons[3].IsVisible = !string.IsNullOrEmpty (ScriptLocalization.TermDefinition.LabelForSettlement);

			// Hidden here and not touched again in this class.
			_torvatraChargeButton.gameObject.SetActive(false);
			_closeButton.Sound = SoundEffectNames.Cancel;
			_closeButton.Label = ScriptLocalization.TermDefinition.Close;
		}

		private void OnDataInitialized(ChargeCoinShopPageModel data)
		{
			// Each subscription goes into DataContextDisposables, so it is tied to this data
			// context.
			DataContextDisposables.Add(ShowTermsOfServiceUrlButton.Click.Subscribe(_ => { Application.OpenURL(ScriptLocalization.TermDefinition_Common.TermsOfServiceUrl); }));
			DataContextDisposables.Add(ShowTradeUrlButton.Click.Subscribe(_ => { Application.OpenURL(ScriptLocalization.TermDefinition_Common.TradeUrl); }));
			DataContextDisposables.Add(ShowSettlementUrlButton.Click.Subscribe(_ => { Application.OpenURL(ScriptLocalization.TermDefinition_Common.SettlementUrl); }));
			DataContextDisposables.Add(ShowPurchaseDetailButton.Click.Subscribe(_ => { CreateChargeCoinShopPurchaseDetailDialog(data); }));

			// Both lists feed one handler; the purchase runs fire-and-forget and data.RefreshAsync
			// starts only if it succeeds.
			DataContextDisposables.Add(_largeContentListView.ItemClicked.Merge(_smallContentListView.ItemClicked)
				.Subscribe<ChargeCoinShopContentModelBase>(x => {
					TaskApplicationExtensions.FireAndForget(this.PurchaseAsync(x, false, this.GetNavigationToken()).OnSuccessWithTask(() => data.RefreshAsync(this.GetNavigationToken())));
				}));

			DataContextDisposables.Add(_modeSwitchButton.Click.Subscribe(_ => {
				// The mode switch runs under the loading overlay with CancelOnUnsubscribed; the
				// banner reloads only after the switch succeeds, using the new Mode cast to int as
				// the image id.
				this.GetDataBagValue<ILoading>().LoadingOn(c => data.SwitchModeAsync(c).OnSuccess(() => LoadSwitchBanner((int)data.Mode)), CancelOnUnsubscribed, null).FireAndForget();
			}));

			// Loads the banner for the current mode once, on binding.
			LoadSwitchBanner((int)data.Mode);
		}

		[BindingProperty("ChargeCoin")]
		public long ChargeCoin
		{
			set { _chargeCoinValueText.text = value.ToSeparateString(); }
		}

		[BindingProperty("Contents")]
		public ChargeCoinShopContentModelBase[] Contents
		{
			set
			{
				// The "not found" text shows for null or for an empty array; a null array also
				// clears both lists.
				_largeContentListText.gameObject.SetActive(value == null || value.Length == 0);
				if(value == null)
				{
					_largeContentListView.DataContext = null;
					_smallContentListView.DataContext = null;
					return;
				}
				// Items are split by subclass: for example, three large and two small items give
				// the grid three and the list two. Items of any other subclass go to neither list.
				_largeContentListView.DataContext = value.OfType<ChargeCoinShopLargeContentModel>().ToArray();
				_smallContentListView.DataContext = value.OfType<ChargeCoinShopSmallContentModel>().ToArray();
			}
		}

		private Task LoadSwitchBanner(int imageId)
		{
			// Cancels and disposes the previous load before starting. The new source is linked to
			// CancelOnUnsubscribed, so unbinding stops it too.
			if(_loadSwitchBannerCts != null)
			{
				_loadSwitchBannerCts.Cancel();
				_loadSwitchBannerCts.Dispose();
			}
			_loadSwitchBannerCts = CancellationTokenSource.CreateLinkedTokenSource(CancelOnUnsubscribed);
			// Captured in a local because a later call may replace the field; the continuation
			// disposes this source and clears the field only if no newer load has taken its place.
			var cts = _loadSwitchBannerCts;
			return _modeSwitchButtonImage.SetBannerTextureAsync(this.GetAssetManager(), imageId, WWWBannerTextureType.ChargeCoinShopModeButton, cts.Token)
				.ContinueWith(t => { cts.Dispose(); if(_loadSwitchBannerCts == cts) { _loadSwitchBannerCts = null; } });
		}

		private void CreateChargeCoinShopPurchaseDetailDialog(ChargeCoinShopPageModel viewModel)
		{
			// Runs only if the details load succeeds.
			TaskApplicationExtensions.FireAndForget(viewModel.GetChargeCoinDetailAsync().OnSuccess(chargeCoinInfo => {
					var chargeCoinShopDetailViewModel = new ChargeCoinShopDetailViewModel(chargeCoinInfo.DetailList.ToPresentList());
						// CreateDialog runs before Request, so the ITransitionRequest read on the
						// next line is the DialogTransitionRequest it just set. That handler stays
						// until the close button is clicked.
						CreateDialog(ct => AwaitReturn(ct));
					this.GetDataBagValue<ITransitionRequest>().Request("ChargeCoinShopPurchaseDetailDialog", chargeCoinShopDetailViewModel);
					}));
		}

		internal Task AwaitReturn(CancellationToken ct)
		{			
			// Completes on the first click of the close button.
			return _closeButton.Click.ToFirstTask(ct, false);
		}


		public ChargeCoinShopPageModel ViewModel
		{
			// Hard cast: throws if DataContext holds another type; null passes through as null.
			get { return (ChargeCoinShopPageModel)DataContext; }
		}

		protected override void SetData(object source)
		{
			// A null source is ignored. this == null uses Unity's overloaded comparison, which is
			// true once the object is destroyed.
			if(source == null || this == null)
			{
				return;
			}

			var src = source as ChargeCoinShopPageModel;
			if(src == null)
			{
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.ChargeCoinShop.ChargeCoinShopPageModel");
			}

			// The base call runs first, then the typed overload pushes the values and subscribes.
			// Each call adds a new set of subscriptions to DataContextDisposables.
			base.SetData(source);
			SetData(src);
		}

		private void SetData(ChargeCoinShopPageModel data)
		{
			this.ChargeCoin = data.ChargeCoin;
			this.Contents = data.Contents;
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var data = DataContext as ChargeCoinShopPageModel;
			if(data == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var data = DataContext as ChargeCoinShopPageModel;
			if(data == null)
			{
				return;
			}
			// Only ChargeCoin and Contents are re-read; other property names leave the view
			// unchanged.
			if(e.PropertyName == "ChargeCoin")
			{
				this.ChargeCoin = data.ChargeCoin;
			}
			if(e.PropertyName == "Contents")
			{
				this.Contents = data.Contents;
			}
			// Model側変更検知
		}

		/// <summary>
		/// Lets the dialogs asked for through ITransitionRequest show on this view's dialog group until
		/// the task of awaitEnd ends or the view is unbound.
		/// </summary>
		private void CreateDialog(Func<CancellationToken, Task> awaitEnd)
		{
			// Linked to CancelOnUnsubscribed, so unbinding also cancels it.
			var cts = CancellationTokenSource.CreateLinkedTokenSource(CancelOnUnsubscribed);
			cts.Token.PropagateTo(this.SetDataBagValue<ITransitionRequest>(new DialogTransitionRequest(this)));
			// ContinueWith runs however awaitEnd's task ends, including by fault or cancellation,
			// so cts is cancelled in every case.
			awaitEnd(cts.Token).ContinueWith(_ => cts.Cancel());
		}

		/// <summary>
		/// Shows a purchase detail as the shop page does: a message under the detail header, one line
		/// for each detail.
		/// </summary>
		private class DialogTransitionRequest : ITransitionRequest
		{
			/// <summary>
			/// The view that hosts the message dialog.
			/// </summary>
			private readonly IDialogUser _user;

			public DialogTransitionRequest(IDialogUser user)
			{
				_user = user;
			}

			/// <summary>
			/// The name argument is not read; dataContext must be a ChargeCoinShopDetailViewModel
			/// or the cast throws.
			/// </summary>
			public void Request(string name, object dataContext)
			{
				var dialog = _user.ShowMessageDialog(ScriptLocalization.TermDefinition_ChargeCoinShopView.PurchaseDetailHeader);
				// Adds one submessage per detail, in list order, on the same dialog.
				foreach (var detail in ((ChargeCoinShopDetailViewModel)dataContext).Details)
				{
					dialog.ShowSubmessage(detail);
				}
			}
		}
	}
}
