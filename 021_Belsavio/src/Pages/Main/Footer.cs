using System;
using System.ComponentModel;
using System.Threading;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio.Pages.Main
{
	/// <summary>
	/// フッター (its data context is a FooterViewModel)
	/// </summary>
	public class Footer : CommonView
	{
		/// <summary>
		/// Faded and made to block or pass input as a whole by SetFooterActive.
		/// </summary>
		[SerializeField]
		private CanvasGroup _footerCanvasGroup;

		/// <summary>
		/// The city/field button: goes to the page the view model offers (PageKeyToNavigate).
		/// </summary>
		[SerializeField]
		private CommonButton _navigateButton;

		/// <summary>
		/// The hero button: goes to the Valiant group; its badge shows while the hero has skill points to use.
		/// </summary>
		[SerializeField]
		private CommonButton _valiantButton;

		[SerializeField]
		private CommonBadge _valiantBadge;

		/// <summary>
		/// The alliance button: goes to the Alliance group; its badge counts the help requests and the alliance gifts.
		/// </summary>
		[SerializeField]
		private CommonButton _allianceButton;

		[SerializeField]
		private CommonBadge _allianceBadge;

		/// <summary>
		/// The reports button: goes to the Report group; its badge counts the reports and the mails.
		/// </summary>
		[SerializeField]
		private CommonButton _reportButton;

		[SerializeField]
		private CommonBadge _reportBadge;

		/// <summary>
		/// The others button: goes to the Others group; its badge counts the unread announcements.
		/// </summary>
		[SerializeField]
		private CommonButton _othersButton;

		[SerializeField]
		private CommonBadge _othersBadge;

		/// <summary>
		/// The items button: goes to the Inventory group; its badge shows while a treasure box is held.
		/// </summary>
		[SerializeField]
		private CommonButton _inventoryButton;

		[SerializeField]
		private CommonBadge _inventoryBadge;

		/// <summary>
		/// The small chat, bound to the view model's chat.
		/// </summary>
		[SerializeField]
		private SmallChatView _smallChatView;

		private CancellationTokenSource _fadeCts;

		protected override void OnDataContextChanged()
		{
			base.OnDataContextChanged();
			var viewModel = DataContext as FooterViewModel;
			_smallChatView.DataContext = viewModel?.Chat;
			if (viewModel == null) return;
			DataContextDisposables.Add(_navigateButton.Click.Subscribe(_ => viewModel.Navigate(viewModel.PageKeyToNavigate)));
			DataContextDisposables.Add(_valiantButton.Click.Subscribe(_ => viewModel.Navigate("Valiant")));
			DataContextDisposables.Add(_allianceButton.Click.Subscribe(_ => viewModel.Navigate("Alliance")));
			DataContextDisposables.Add(_reportButton.Click.Subscribe(_ => viewModel.Navigate("Report")));
			DataContextDisposables.Add(_othersButton.Click.Subscribe(_ => viewModel.Navigate("Others")));
			DataContextDisposables.Add(_inventoryButton.Click.Subscribe(_ => viewModel.Navigate("Inventory")));
			IsActiveValiantBadge = viewModel.IsActiveValiantBadge;
			SetAllianceBadge(viewModel);
			ReportBadge = viewModel.ReportBadge;
			OthersBadgeCount = viewModel.OthersBadgeCount;
			HasTreasureBox = viewModel.HasTreasureBox;
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var viewModel = DataContext as FooterViewModel;
			if (viewModel == null) return;

			switch (e.PropertyName)
			{
				case nameof(viewModel.IsActiveValiantBadge):
					IsActiveValiantBadge = viewModel.IsActiveValiantBadge;
					break;
				case nameof(viewModel.HelpRequest):
				case nameof(viewModel.AllianceBadge):
					SetAllianceBadge(viewModel);
					break;
				case nameof(viewModel.ReportBadge):
					ReportBadge = viewModel.ReportBadge;
					break;
				case nameof(viewModel.OthersBadgeCount):
					OthersBadgeCount = viewModel.OthersBadgeCount;
					break;
				case nameof(viewModel.HasTreasureBox):
					HasTreasureBox = viewModel.HasTreasureBox;
					break;
			}
		}

		[BindingProperty(nameof(FooterViewModel.IsActiveValiantBadge))]
		public bool IsActiveValiantBadge
		{
			set => _valiantBadge.SetData(value ? "!" : string.Empty);
		}

		private void SetAllianceBadge(FooterViewModel viewModel)
		{
			_allianceBadge.SetData(viewModel.HelpRequest + viewModel.AllianceBadge.SystemGiftCount);
		}

		[BindingProperty(nameof(FooterViewModel.ReportBadge))]
		public FooterViewModel.ReportBadgeInfo ReportBadge
		{
			set => _reportBadge.SetData(value.ReportBadgeCount + value.MailBadgeCount);
		}

		[BindingProperty(nameof(FooterViewModel.OthersBadgeCount))]
		public int OthersBadgeCount
		{
			set => _othersBadge.SetData(value);
		}

		[BindingProperty(nameof(FooterViewModel.HasTreasureBox))]
		public bool HasTreasureBox
		{
			set => _inventoryBadge.SetData(value ? "!" : string.Empty);
		}

		/// <summary>
		/// Input blocking switches at once while the alpha fades over the given duration.
		/// </summary>
		public void SetFooterActive(bool isActive, float duration)
		{
			_footerCanvasGroup.blocksRaycasts = isActive;

			if (_fadeCts != null)
			{
				_fadeCts.Cancel();
			}
			_fadeCts = new CancellationTokenSource();
			_footerCanvasGroup.FadeAsync(isActive ? 1 : 0, duration, _fadeCts.Token).FireAndForget();
		}

		public void SetInteractable(bool interactable)
		{
			_footerCanvasGroup.interactable = interactable;
		}
	}
}
