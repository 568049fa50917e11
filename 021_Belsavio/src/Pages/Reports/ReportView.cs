/*
 * The report list view, bound to a ReportViewModel. StartInternal sets the labels, subscribes to
 * data context changes and to model property changes, and binds whatever model is already present.
 * SetBindingThis pushes every current value into the controls and then wires tabs and buttons to
 * the model, keeping each subscription in DataContextDisposables. Later model notifications are
 * routed by property name to the matching control. Item clicks and the new mail button are exposed
 * as tasks for the page to await.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Dialog;

namespace Belsavio.Pages.Reports
{
	/// <summary>
	/// The report list: one tab per box, the rows of the selected box, and the select, protect and
	/// delete buttons that act on the checked rows.
	/// </summary>
	[DataContextType(typeof(ReportViewModel))]
	public class ReportView : CommonView, IComposite, IDataContextType, IDialogUser
	{
		[SerializeField] private CommonToggle _reportTab;
		[SerializeField] private CommonToggle _receivedMailTab;
		[SerializeField] private CommonToggle _sentMailTab;
		[SerializeField] private CommonToggle _noticeTab;
		[SerializeField] private CommonToggle _protectedTab;
		[SerializeField] private CommonBadge _reportBadge;
		[SerializeField] private CommonBadge _mailReportBadge;
		[SerializeField] private CommonBadge _noticeReportBadge;
		[SerializeField] private CommonBadge _protectedReportBadge;
		[SerializeField] private ListView _contentListView;
		[SerializeField] private ScrollRectManager _scrollManager;
		[SerializeField] private Text _noMailFoundText;
		[SerializeField] private CommonButton _selectAllButton;
		[SerializeField] private CommonButton _protectButton;
		[SerializeField] private CommonButton _deleteButton;
		[SerializeField] private CommonButton _creationMailButton;

		Type IDataContextType.DataContextType
		{
			get { return typeof(ReportViewModel); }
		}

		public new ReportViewModel ViewModel { get { return (ReportViewModel)DataContext; } }

		/// <summary>
		/// Reads the scroll manager's current vertical position, which can be null.
		/// </summary>
		public float? ViewPosition
		{
			get { return _scrollManager.VerticalNormalizedPosition; }
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			_reportTab.Label = I2.Loc.ScriptLocalization.TermDefinition_ReportView.Report;
			_receivedMailTab.Label = I2.Loc.ScriptLocalization.TermDefinition_ReportView.Inbox;
			_sentMailTab.Label = I2.Loc.ScriptLocalization.TermDefinition_ReportView.SentBox;
			_noMailFoundText.text = I2.Loc.ScriptLocalization.TermDefinition_ReportView.NoMailFound;
			_creationMailButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ReportView.CreateNew;
			_protectButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ReportView.Protect;

			// A new model is rebound in full, and a cleared one is ignored.
			DataContextChanged.Subscribe(_ =>
			{
				if (ViewModel != null)
				{
					SetBindingThis(ViewModel);
				}
			});
			SourcePropertyChangedEvent.Subscribe(value =>
			{
				if (ViewModel == null)
				{
					return;
				}
				// These names must match the model's property names exactly, and names not listed
				// here are ignored.
				switch (value.EventArgs.PropertyName)
				{
					case "Items":
						SetItems(ViewModel.Items);
						break;
					case "ViewPosition":
						_scrollManager.SetVerticalNormalizedPosition(ViewModel.ViewPosition);
						break;
					case "SelectedCount":
						SetSelectedCount(ViewModel.SelectedCount);
						break;
					case "ReportBadgeCount":
						_reportBadge.SetData(ViewModel.ReportBadgeCount);
						break;
					case "MailReportBadgeCount":
						_mailReportBadge.SetData(ViewModel.MailReportBadgeCount);
						break;
					case "NoticeReportBadgeCount":
						_noticeReportBadge.SetData(ViewModel.NoticeReportBadgeCount);
						break;
					case "ProtectedReportBadgeCount":
						_protectedReportBadge.SetData(ViewModel.ProtectedReportBadgeCount);
						break;
				}
			});
			// Covers a view model set before Start, which DataContextChanged does not report.
			if (ViewModel != null)
			{
				SetBindingThis(ViewModel);
			}
		}

		/// <summary>
		/// The current box's tab is switched on before BindTab subscribes, so this initial
		/// selection does not call ChangeTabAsync.
		/// </summary>
		private void SetBindingThis(ReportViewModel value)
		{
			SetItems(value.Items);
			SetSelectedCount(value.SelectedCount);
			_scrollManager.SetVerticalNormalizedPosition(value.ViewPosition);
			_reportBadge.SetData(value.ReportBadgeCount);
			_mailReportBadge.SetData(value.MailReportBadgeCount);
			_noticeReportBadge.SetData(value.NoticeReportBadgeCount);
			_protectedReportBadge.SetData(value.ProtectedReportBadgeCount);
			GetTab(value.SelectedMailboxType).IsOn = true;

			BindTab(value, _reportTab, ViewReportboxType.Report);
			BindTab(value, _receivedMailTab, ViewReportboxType.ReceivedMail);
			BindTab(value, _sentMailTab, ViewReportboxType.SentMail);
			BindTab(value, _noticeTab, ViewReportboxType.Notice);
			BindTab(value, _protectedTab, ViewReportboxType.Protected);

			// With an empty list, Any is false, so a click calls SelectAll.
			DataContextDisposables.Add(_selectAllButton.Click.Subscribe(_ =>
			{
				// Everything checked: the button clears the checks; else it checks every row.
				if (value.Items.Any() && value.SelectedCount == value.Items.Length)
				{
					value.DeselectAll();
				}
				else
				{
					value.SelectAll();
				}
			}));
			// When every checked row is already protected, false is passed to unprotect them.
			// Otherwise the rows are protected. The rows are the ones checked at the moment of the
			// click.
			DataContextDisposables.Add(_protectButton.Click.Subscribe(_ =>
				value.ProtectAsync(SelectedItems(value), !value.IsAllProtected, CancelOnDestroy).FireAndForget()));
			DataContextDisposables.Add(_deleteButton.Click.Subscribe(_ =>
			{
				// The rows are captured before the dialog opens, so the count shown and the rows
				// deleted match even if checks change while it is open.
				var selects = SelectedItems(value);
				this.GetDialogGroup()
					.ShowConfirmationMessageAsync(string.Format(I2.Loc.ScriptLocalization.TermDefinition_ReportView.WillDeleteMessagesAreYouOkFormat, selects.Length), CommonDialogMode.YesNo)
					.OnSuccessWithTask(ok => ok ? value.DeleteAsync(selects, CancelOnDestroy) : Task.CompletedTask)
					.FireAndForget();
			}));
		}

		private void BindTab(ReportViewModel value, CommonToggle tab, ViewReportboxType type)
		{
			// Only a tab that turns on and differs from the current box triggers a change, so the
			// off events of the other tabs are dropped.
			DataContextDisposables.Add(tab.IsOnChanged
				.Where(isOn => isOn && value.SelectedMailboxType != type)
				.Subscribe(_ => value.ChangeTabAsync(type, CancelOnDestroy).FireAndForget()));
		}

		private CommonToggle GetTab(ViewReportboxType type)
		{
			switch (type)
			{
				case ViewReportboxType.ReceivedMail: return _receivedMailTab;
				case ViewReportboxType.SentMail: return _sentMailTab;
				case ViewReportboxType.Notice: return _noticeTab;
				case ViewReportboxType.Protected: return _protectedTab;
				// Any type not listed above, including Report, maps to the report tab.
				default: return _reportTab;
			}
		}

		private static ReportContentModel[] SelectedItems(ReportViewModel value)
		{
			return value.Items.Where(x => x.IsChecked).ToArray();
		}

		private void SetItems(ReportContentModel[] items)
		{
			// A null list is shown as empty, and the no-mail text appears only when no rows exist.
			var value = items ?? new ReportContentModel[0];
			_contentListView.DataContext = value;
			_noMailFoundText.gameObject.SetActive(!value.Any());
		}

		private void SetSelectedCount(int count)
		{
			// For example, with 5 rows and a count of 5 the label is Deselect. With 0 rows it
			// stays SelectAll, so an empty list never offers Deselect.
			var isAllSelected = ViewModel != null && ViewModel.Items != null && ViewModel.Items.Any() && count == ViewModel.Items.Length;
			_selectAllButton.Label = isAllSelected
				? I2.Loc.ScriptLocalization.TermDefinition_ReportView.Deselect
				: I2.Loc.ScriptLocalization.TermDefinition_ReportView.SelectAll;
			// Protect and delete work on checked rows, so both stay disabled while none are
			// checked.
			_protectButton.Interactable = count > 0;
			_deleteButton.Interactable = count > 0;
		}

		public Task<ReportContentModel> AwaitItemClicked(CancellationToken ct)
		{
			// The clicked item is cast to ReportContentModel.
			return _contentListView.ItemClicked.ToFirstTask(ct)
				.OnSuccess(x => (ReportContentModel)x.EventArgs.Item);
		}

		public Task AwaitCreationMail(CancellationToken ct)
		{
			return _creationMailButton.Click.ToFirstTask(ct);
		}
	}
}
