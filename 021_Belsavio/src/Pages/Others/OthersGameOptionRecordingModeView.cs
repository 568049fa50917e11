/*
 * Shows one toggle that turns recording mode on or off. OthersGameOptionRecordingModeViewModel
 * reads and writes IsRecordingMode straight through to an OthersGameOptionEnvironmentContentModel.
 * StartInternal fills in the localized texts, then OnStart binds the current model and any later
 * one set through DataContextChanged. Binding copies the mode into the toggle and subscribes
 * toggle changes back, with the subscription owned by DataContextDisposables.
 */
using System;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UniRx;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Others
{
	[DataContextType(typeof(OthersGameOptionRecordingModeViewModel))]
	public class OthersGameOptionRecordingModeView : CommonView
	{
		[SerializeField]
		Text _headerText;

		[SerializeField]
		Text _descriptionText;

		[SerializeField]
		Text _noteText;

		[SerializeField]
		CommonToggle _modeToggle;

		protected override void StartInternal()
		{
			base.StartInternal();

			this._headerText.text = ScriptLocalization.TermDefinition_OthersGameOptionRecordingModeView.RecordingModeSetting;
			this._descriptionText.text = ScriptLocalization.TermDefinition_OthersGameOptionRecordingModeView.EnablingRecordingModeWillSwitchTheDisplayToTheFollowing;
			this._noteText.text = ScriptLocalization.TermDefinition_OthersGameOptionRecordingModeView.HideCoordinateAndNameOnFieldHideMessageInCompactChatHideSomeOfNotificationPopUp;
			this._modeToggle.Label = ScriptLocalization.TermDefinition_OthersGameOptionRecordingModeView.EnableRecordingMode;

			// Binding comes after the texts, so the toggle label is set before its state.
			this.OnStart();
		}

		void SetBindingThis(OthersGameOptionRecordingModeViewModel value)
		{
			// The initial state is set before subscribing, and each later change writes the new
			// value back into the view model.
			this._modeToggle.IsOn = value.IsRecordingMode;
			this._modeToggle.IsOnChanged
				.Subscribe(isOn => value.IsRecordingMode = isOn)
				.AddTo(this.DataContextDisposables);	
		}

		public OthersGameOptionRecordingModeViewModel ViewModel
		{
			get { return (OthersGameOptionRecordingModeViewModel)this.DataContext; }
		}

		/// <summary>
		/// ビュー構築順序の違いによる影響を防ぐために呼び出し順を集中させています
		/// </summary>
		void OnStart()
		{
			// Each new non-null view model is bound again.
			this.DataContextChanged.Subscribe(dc =>
			{
				if (this.ViewModel == null)
				{
					return;
				}
				this.SetBindingThis(this.ViewModel);
			});

			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case nameof(this.ViewModel.IsRecordingMode):
						break;
				}
			});

			// Binds a view model that was assigned before Start ran.
			if (this.ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);
			}
		}
	}

	/// <summary>
	/// Has no state of its own: IsRecordingMode goes straight to the wrapped environment model, so
	/// a toggle change updates that model directly.
	/// </summary>
	public class OthersGameOptionRecordingModeViewModel : DisposeOnDetachingBindableBase
	{
		readonly OthersGameOptionEnvironmentContentModel _model;

		public OthersGameOptionRecordingModeViewModel(OthersGameOptionEnvironmentContentModel model)
		{
			this._model = model;
		}

		public bool IsRecordingMode
		{
			get { return this._model.IsRecordingMode; }
			set { this._model.IsRecordingMode = value; }
		}
	}
}
