/*
 * Asks the user to confirm sending a scout and closes with the bool result true when they accept.
 * Labels, sounds and the two footer buttons are set up once in OnInitialized. When an
 * OperationScoutDialogModel is bound, SetData writes the required time, note, cost icon and
 * amount, and whether scouting is possible. It then builds the heading message. Later change
 * notifications from the model update only the control for the named property.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Pages;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Operation
{
	[DataContextType(typeof(OperationScoutDialogModel))]
	public class OperationScoutDialog: TaskNavigation.Navigatables.Dialogs.ResultDialogBase<bool>, IAssetConsumer
	{
		[SerializeField]
		private Text _titleText;
		[SerializeField]
		private Text _messageText;
		[SerializeField]
		private Text _timeText;
		[SerializeField]
		private Image _resourceIconImage;
		[SerializeField]
		private Text _resourceCostText;
		[SerializeField]
		private Text _noteText;
		[SerializeField]
		private List<CommonButton> _footerButtons;
		/// <summary>
		/// _footerButtons must hold the cancel button at index 0 and the scout button at index 1,
		/// so fewer than two entries throws on access.
		/// </summary>
		private CommonButton CancelButton => _footerButtons[0];
		private CommonButton ScoutButton => _footerButtons[1];
		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			_titleText.text = ScriptLocalization.TermDefinition_OperationScoutDialog.Scout;
			CancelButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;
			ScoutButton.Label = ScriptLocalization.TermDefinition_OperationScoutDialog.Scout;

			CancelButton.Sound = SoundEffectNames.Cancel;
			// Cancel uses the parameterless Close, while Scout closes with the result true.
			CancelButton.Click.Subscribe(_ => Close());

			ScoutButton.Sound = SoundEffectNames.SendScout;
			ScoutButton.Click.Subscribe(_ => Close(true));
		}
		/// <summary>
		/// Runs last in SetData, after the bound values. The message is written only here, so later
		/// property notifications do not refresh it.
		/// </summary>
		private void OnDataInitialized(OperationScoutDialogModel data)
		{
			// In recording mode the message omits the target name. Otherwise data.Name is inserted
			// into the localized format.
			if (this.GetDataBagValue<RecordingSetting>().IsRecordingMode)
			{
				_messageText.text = ScriptLocalization.TermDefinition_OperationScoutDialog.HeadingToScout;
			}
			else
			{
				string fmt = ScriptLocalization.TermDefinition_OperationScoutDialog.HeadingToScoutFormat;
				_messageText.text = string.Format(fmt, data.Name);
			}
		}
		[BindingProperty("RequiredTime")]
		public TimeSpan RequiredTime
		{
			set
			{
				_timeText.text = value.Format();
			}
		}
		[BindingProperty("Note")]
		public string Note
		{
			set
			{
				// A null or empty note hides the text object rather than showing a blank line.
				_noteText.gameObject.SetActive(!string.IsNullOrEmpty(value));
				_noteText.text = value;
			}
		}
		[BindingProperty("Code")]
		public ParameterCode Code
		{
			set
			{
				_resourceIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value);
			}
		}
		[BindingProperty("Cost")]
		public long Cost
		{
			set
			{
				_resourceCostText.text = value.ToSeparateString();
			}
		}
		[BindingProperty("CanScout")]
		public bool CanScout
		{
			set
			{
				// False makes the scout button non-interactable, so the true result cannot be
				// chosen from it.
				ScoutButton.Interactable = value;
			}
		}


		public OperationScoutDialogModel ViewModel => (OperationScoutDialogModel)DataContext;

		#region CommonView Member

		/// <summary>
		/// Called when [set data].
		/// </summary>
		/// <param name="source">The source.</param>
		protected override void SetData(object source)
		{
			// A null source is ignored, while a non-null source of another type throws
			// InvalidCastException.
			if (source == null || this == null)
			{
				return;
			}

			var data = source as OperationScoutDialogModel;

			if (data == null)
			{
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Common.Operation.OperationScoutDialogModel");
			}

			// The base implementation runs before the typed overload pushes the values to the
			// controls.
			base.SetData(source);
			SetData(data);
		}

		private void SetData(OperationScoutDialogModel data)
		{
			this.RequiredTime = data.RequiredTime;
			this.Note = data.Note;
			this.Code = data.Code;
			this.Cost = data.Cost;
			this.CanScout = data.CanScout;
			OnDataInitialized(data);
		}

		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var data = DataContext as OperationScoutDialogModel;

			if (data == null)
			{
				return;
			}
		}

		/// <summary>
		/// Sources the property changed.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var data = DataContext as OperationScoutDialogModel;

			if (data == null)
			{
				return;
			}

			// Each property name maps to exactly one control. RequiredTime, Note, Code, Cost and
			// CanScout are handled, and other names change nothing.
			if (e.PropertyName == "RequiredTime")
			{
				this.RequiredTime = data.RequiredTime;
			}
			if (e.PropertyName == "Note")
			{
				this.Note = data.Note;
			}
			if (e.PropertyName == "Code")
			{
				this.Code = data.Code;
			}
			if (e.PropertyName == "Cost")
			{
				this.Cost = data.Cost;
			}
			if (e.PropertyName == "CanScout")
			{
				this.CanScout = data.CanScout;
			}
		}

		#endregion

	}
}
