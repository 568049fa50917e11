/*
 * Shows the share-report dialog: a localized title, a close button and a list of menu rows taken
 * from its model. Picking a row closes the dialog with that row's result, and the close button
 * closes it without one. Create builds the model with a single alliance-chat row, and
 * ShowShareReportMenuDialogAsync opens the dialog modally through the user's dialog group. Binding
 * happens on DataContext changes and once at start when a model is already present.
 */
using System;
using I2.Loc;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Pages.Reports;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Reports
{
	[DataContextTypeAttribute(typeof(ReportShareMenuDialogModel))]
	public class ReportShareMenuDialog : ResultDialogBase<ReportShareMenuResult>, IComposite, IDataContextType, IDialogUser
	{
		#region Assignment
		#pragma warning disable 0649
		[SerializeField]UnityEngine.UI.Text _titleText;
		[SerializeField]ListView _menuContentListView;
		[SerializeField]CommonButton _closeButton;
		#pragma warning restore 0649
		#endregion Assignment

		#region DataContextType
		Type IDataContextType.DataContextType {get {return typeof(ReportShareMenuDialogModel); }}

		public ReportShareMenuDialogModel ViewModel {get {return (ReportShareMenuDialogModel)this.DataContext; }}
		#endregion DataContextType


		#region Setup
		private void OnStart() {
			this.DataContextChanged.Subscribe(
				dc=>{
					if (this.ViewModel == null) return;
					this.SetBindingThis(this.ViewModel);
				}
			);

			this.SourcePropertyChangedEvent
				.Subscribe(
					value=>{
						switch(value.EventArgs.PropertyName) {
						case "ContentModels":
							break;
						}
					}
				);

			if (this.ViewModel != null) this.SetBindingThis(this.ViewModel);
		}
		#endregion Setup



		protected override void StartInternal() {
			base.StartInternal();
			this.OnStart();
			// Title and close label are fixed localized texts, set once at start rather than bound
			// from the model.
			this._titleText.text = global::I2.Loc.ScriptLocalization.TermDefinition_ReportShareMenuDialog.ShareReport;
			this._closeButton.Label = global::I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
			this._closeButton.Sound = SoundEffectNames.Cancel;

			// The close subscription goes into Disposables for the dialog's life. The list
			// subscription is registered separately in DataContextDisposables with each binding.
			Disposables.Add(
                _closeButton.Click.Subscribe(() => {
                    this.Close();
                })
            );
		}

#region DataContext
		void SetBindingThis(ReportShareMenuDialogModel value) {
			// The list's data context is the model's ContentModels array itself.
			this._menuContentListView.DataContext = value.ContentModels;

			DataContextDisposables.Add(
				this._menuContentListView.SubscribeResult<ReportShareMenuResult>(x => {
				this.Close(x);
			   })
			);
		}


#endregion
	}
}

namespace Belsavio.Pages.Reports
{
	public partial class ReportShareMenuDialogModel
	{
		/// <summary>
		/// The share menu of a report's detail: its one row shares into the alliance chat, and tells that
		/// there is no alliance when the player has none.
		/// </summary>
		public static ReportShareMenuDialogModel Create(IDialogUser user, ReportDetailViewModel vm)
		{
			// Only the label depends on HasAlliance; the row carries ReportShareMenuResult.Chat
			// either way, so the pick alone does not tell whether the player has an alliance.
			var label = vm.HasAlliance
				? ScriptLocalization.TermDefinition_ReportShareMenuDialog.ShareReportWithAllianceChatGroup
				: ScriptLocalization.TermDefinition_ReportShareMenuDialog.HasNoAlliance;
			return new ReportShareMenuDialogModel(new[] { new ReportShareMenuContentModel(label, ReportShareMenuResult.Chat) });
		}
	}

	public static class ReportShareMenuDialogExtensions
	{
		/// <summary>
		/// Ends with the picked row's result, or null when the dialog was closed without a pick.
		/// </summary>
		public static System.Threading.Tasks.Task<ReportShareMenuResult> ShowShareReportMenuDialogAsync(this IDialogUser user, ReportShareMenuDialogModel model, System.Threading.CancellationToken ct)
		{
			return user.GetDialogGroup().ShowModalResultDialogAsync<ReportShareMenuResult>(model, ct);
		}
	}
}
