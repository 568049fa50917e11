/*
 * A dialog that changes the selected alliance member's post. OnInitialized sets the texts and maps
 * each button to AssignAsync, passing a post or null for none. SetData shows the member's current
 * post from the bound AllianceAssignmentDialogModel. Choosing the post the member already holds
 * only closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	/// <summary>
	/// Gives the selected member a post (military or foreign minister) or takes it away.
	/// </summary>
	[DataContextType(typeof(AllianceAssignmentDialogModel))]
	public class AllianceAssignmentDialog : DialogBase, IComposite, IDataContextType, Belsavio.ResourceModel.IAssetConsumer
	{
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private Text _descriptionText;
		[SerializeField]
		private Text _currentLabelText;
		[SerializeField]
		private Text _currentText;
		/// <summary>
		/// Military minister, foreign minister, unassigned and cancel, in this order.
		/// </summary>
		[SerializeField]
		private List<CommonButton> _buttons;

		System.Type IDataContextType.DataContextType => typeof(AllianceAssignmentDialogModel);

		/// <summary>
		/// Indices follow the serialized list order, so the list must hold at least four buttons in
		/// the order above.
		/// </summary>
		private CommonButton MilitaryMinisterButton => _buttons[0];
		private CommonButton ForeignMinisterButton => _buttons[1];
		private CommonButton UnassignedButton => _buttons[2];
		private CommonButton CancelButton => _buttons[3];

		public AllianceAssignmentDialogModel ViewModel => (AllianceAssignmentDialogModel)this.DataContext;

		/// <summary>
		/// Labels and click handlers are set once here; the bound model is read only when a button
		/// is clicked.
		/// </summary>
		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			this._titleText.text = ScriptLocalization.TermDefinition.AssignmentConfirmation;
			this._descriptionText.text = ScriptLocalization.TermDefinition.AssignmentsMustBeDistinct;
			this._currentLabelText.text = ScriptLocalization.TermDefinition.CurrentAssignment;
			this.MilitaryMinisterButton.Label = AllianceAssignmentType.MilitaryMinister.Format();
			this.ForeignMinisterButton.Label = AllianceAssignmentType.ForeignMinister.Format();
			this.UnassignedButton.Label = ScriptLocalization.TermDefinition.Unassigned;
			this.CancelButton.Label = ScriptLocalization.TermDefinition.Cancel;
			this.CancelButton.Sound = Belsavio.SoundEffectNames.Cancel;
			this.CancelButton.Click.Subscribe(_ => this.Close());
			// FireAndForget starts the request without waiting, so the handler returns at once.
			// The outcome shows only through the close in AssignAsync.
			this.MilitaryMinisterButton.Click.Subscribe(_ => this.AssignAsync(AllianceAssignmentType.MilitaryMinister).FireAndForget());
			this.ForeignMinisterButton.Click.Subscribe(_ => this.AssignAsync(AllianceAssignmentType.ForeignMinister).FireAndForget());
			this.UnassignedButton.Click.Subscribe(_ => this.AssignAsync(null).FireAndForget());
		}

		/// <summary>
		/// The member's present post closes the dialog without a request; else the dialog closes
		/// when the server took the change, and stays open on failure.
		/// </summary>
		private Task AssignAsync(AllianceAssignmentType? type)
		{
			// This is a nullable comparison, and Unassigned passes null, so it matches a member
			// with no post. For example, picking ForeignMinister for a current foreign minister
			// closes the dialog at once.
			if (type == this.ViewModel.SelectedUser.AllianceMembership.Type)
			{
				this.Close();
				return Task.FromResult(true);
			}
			return this.ViewModel.AssignAsync(type).OnSuccess(() => this.Close());
		}

		protected override void SetData(object source)
		{
			// Without a source nothing is bound, and the current text stays as it was.
			if (source == null || this == null)
			{
				return;
			}
			var fcast = source as AllianceAssignmentDialogModel;
			if (fcast == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.Pages.Alliance.AllianceAssignmentDialogModel");
			}
			// The base runs first with the untyped source, then the typed overload fills the text.
			base.SetData(source);
			this.SetData(fcast);
		}

		private void SetData(AllianceAssignmentDialogModel data)
		{
			var type = data.SelectedUser.AllianceMembership.Type;
			// A null post shows the Unassigned label.
			this._currentText.text = type.HasValue ? type.Value.Format() : ScriptLocalization.TermDefinition.Unassigned;
		}
	}
}
