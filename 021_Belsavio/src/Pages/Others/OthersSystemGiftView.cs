/*
 * Shows the gift box page: binds to an OthersSystemGiftPageModel and fills the gift list, the
 * count text and a collective-receive button. OnStart, run from StartInternal, applies the current
 * model and then re-applies Gifts and GiftCount whenever the data context or those properties
 * change. Clicking a list item or the footer button opens gifts through the model and then reloads
 * it, and the reload raises the property changes that refresh this view. AwaitReturn lets a dialog
 * caller wait for the back button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

using I2.Loc;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.Controls;
using TaskNavigation.Navigatables;
using Belsavio.DataModels;
using Belsavio.Controls;


namespace Belsavio.Pages.Others
{
	[DataContextType(typeof(OthersSystemGiftPageModel))]
	public class OthersSystemGiftView : CommonView, IComposite, IDataContextType, IDialogUser
	{
		//-------------------------------------------------------
		// SerializeField
		#region Serialize field

		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _countLabelText;

		[SerializeField]
		private Text _countText;

		[SerializeField]
		private Text _contentListText;

		[SerializeField]
		private VirtualizingGridListView _contentListView;

		[SerializeField]
		private Text _noteText;

		[SerializeField]
		private List<CommonButton> _footerButtons;
		/// <summary>
		/// The collective-receive button is the first entry of _footerButtons, so the list set in
		/// the inspector needs at least one button.
		/// </summary>
		private CommonButton ReceiveCollectivelyButton { get { return _footerButtons[0]; } }

		[SerializeField]
		private CommonButton _returnButton;

		#endregion

		//-------------------------------------------------------
		// Binding
		#region Binding
		Type IDataContextType.DataContextType { get { return typeof(OthersSystemGiftPageModel); } }

		public OthersSystemGiftPageModel ViewModel => (OthersSystemGiftPageModel)DataContext;

		private void OnStart()
		{
			this.DataContextChanged.Subscribe(dc =>
			{
				if (ViewModel == null)
				{
					return;
				}

				SetBindingThis(ViewModel);

				SetGifts(ViewModel?.Gifts);
				SetGiftCount(ViewModel?.GiftCount ?? 0);
			});

			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(ViewModel.Gifts):
					{ SetGifts(ViewModel?.Gifts); break; }

					case nameof(ViewModel.GiftCount):
					{ SetGiftCount(ViewModel?.GiftCount ?? 0); break; }

					case nameof(ViewModel.AvailableGifts):
					{
						// この実装ではレイアウト変更しないので何もしない
						break;
					}
				} // switch
			}
			);
			// Applies a data context that is already set when OnStart runs, without waiting for a
			// DataContextChanged event.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);

				SetGifts(ViewModel?.Gifts);
				SetGiftCount(ViewModel?.GiftCount ?? 0);
			}
		}

		protected override void StartInternal()
		{
			OnStart();


			_titleText.text = ScriptLocalization.TermDefinition_OthersSystemGiftView.GiftBox;
			_countLabelText.text = ScriptLocalization.TermDefinition_OthersSystemGiftView.GiftCount;
			_noteText.text = ScriptLocalization.TermDefinition_OthersSystemGiftView.ThoseGiftThatPastCollectablePeriodWillVanish;

			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
		}

		private void SetBindingThis(OthersSystemGiftPageModel value)
		{
			// Both handlers capture the model passed in, not a later ViewModel. An item click
			// receives only that gift's id.
			Disposables.Add(_contentListView.ItemClicked
				.Subscribe<OthersSystemGiftContentModel>(m => ReceiveGiftAsync(value, m.Gift.Id).FireAndForget()
					));
			Disposables.Add(ReceiveCollectivelyButton.Click.Subscribe(_ => ReceiveGiftsCollectivelyAsync(value).FireAndForget()));
		}

		#endregion

		//-------------------------------------------------------
		// Method
		#region Method

		private void SetGiftCount(int value)
		{
			// The label shows at most 10, matching the batch in ReceiveGiftsCollectivelyAsync.
			// With 25 gifts the label shows 10 while _countText still shows 25. A zero or negative
			// count disables the button.
			var giftCount = Math.Min(value, 10);
			if (giftCount > 0)
			{
				ReceiveCollectivelyButton.Label = string.Format(ScriptLocalization.TermDefinition_OthersSystemGiftView.ReceiveGiftFormat, giftCount);
				ReceiveCollectivelyButton.Interactable = true;
			}
			else
			{
				ReceiveCollectivelyButton.Label = ScriptLocalization.TermDefinition_Common.Receive;
				ReceiveCollectivelyButton.Interactable = false;
			}
			_countText.text = value.ToSeparateString();
		}

		private void SetGifts(OthersSystemGiftContentModel[] value)
		{
			// Null and empty arrays both show the no-gift message, and the list view still gets
			// the value as it is, null included.
			_contentListText.text = value.EmptyIfNull().Any() ? string.Empty : ScriptLocalization.TermDefinition_OthersSystemGiftView.NoGiftFound;
			_contentListView.DataContext = value;
		}

		private Task ReceiveGiftAsync(OthersSystemGiftPageModel model, params int[] ids)
		{
			// The model reload, using this page's navigation token, is chained after the open
			// request through OnSuccess.
			return model.OpenSystemGiftsAsync(ids).OnSuccess(t => model.LoadAsync(this.GetNavigationToken()));
		}

		private Task ReceiveGiftsCollectivelyAsync(OthersSystemGiftPageModel model)
		{
			// Ids come from AvailableGifts, not Gifts, and only the first 10 are taken. When none
			// are available, no request is made.
			var ids = model.AvailableGifts.Take(10).Select(x => x.Gift.Id).ToArray();
			if (ids.Any())
			{
				return ReceiveGiftAsync(model, ids);
			}
			return Task.CompletedTask;
		}

		#endregion
		//-------------------------------------------------------
		// Dialog
		#region Dialog
		public Task AwaitReturn(CancellationToken ct)
		{
			// From now on the back button plays the cancel sound. The task follows the button's
			// first click, with ct passed to ToFirstTask.
			this._returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}
		#endregion
	}
}
