/*
 * BoostGroupModel holds the game model and the boost category types, and it builds the
 * BoostViewModel for the boost page. The daily barrier setting dialog, which returns a TimeOfDay,
 * shows start and end times and an effect duration from its view model. It routes four time
 * buttons into the model's AddTime and, on OK, opens the confirmation dialog modally. Only an
 * accepted confirmation closes it with the model's StartTime, while Cancel closes it with no time.
 * Button subscriptions that need the model are made per data context in SetBindingThis and kept in
 * DataContextDisposables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using WelneLio;
using WelneLio.UI.Controls;
using System.Threading;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.DataModels;
using I2.Loc;
using UnityEngine.UI;
using UnityEngine;
using TaskNavigation.Navigation;
using TaskStateMachine;
using GeneratedCommon.Tasks;
using System.Linq;
using GeneratedCommon;
using Belsavio.Dialog;

namespace Belsavio.Pages.Boost
{
	public class BoostGroupModel
	{
		private readonly Belsavio.Models.GameModel _game;
		private readonly IEnumerable<Belsavio.DataModels.BoostCategoryType> _categoryTypes;

		/// <summary>
		/// Without explicit types, an empty category list is passed on to the BoostViewModel.
		/// </summary>
		public BoostGroupModel(Belsavio.Models.GameModel game)
			: this(game, Enumerable.Empty<BoostCategoryType>())
		{
		}

		public BoostGroupModel(Belsavio.Models.GameModel game, IEnumerable<BoostCategoryType> types)
		{
			this._game = game;
			this._categoryTypes = types;
		}

		/// <summary>
		/// Each call builds a new BoostViewModel from the game's Option, Masters and Repository
		/// plus the stored category types.
		/// </summary>
		internal BoostViewModel CreateItemConsumable(CancellationToken ct)
		{
			return new BoostViewModel(
				this._game.Option,
				this._game.Masters,
				this._game.Repository,
				this._categoryTypes
			);
		}
	}


	[DataContextType(typeof(BoostDailyBarrierSettingDialogModel))]
	public partial class BoostDailyBarrierSettingDialog : ResultDialogBase<TimeOfDay>, IComposite, IDataContextType, IDialogUser
	{
		//ctc:GENERATED
		[UnityEngine.SerializeField]
		private Text _titleText;
		[UnityEngine.SerializeField]
		private Text _descriptionText;
		[UnityEngine.SerializeField]
		private System.Collections.Generic.List<Text> _timeValueTexts;
		[UnityEngine.SerializeField]
		private System.Collections.Generic.List<Text> _timeLabelTexts;
		/// <summary>
		/// Four press buttons: 0 and 1 call AddTime with +1 and -1 as the first argument, and 2 and
		/// 3 with +1 and -1 as the second, as wired in SetBindingThis.
		/// </summary>
		[UnityEngine.SerializeField]
		private System.Collections.Generic.List<CommonTangible> _timeButtons;
		[UnityEngine.SerializeField]
		private Text _cautionText;
		[UnityEngine.SerializeField]
		private System.Collections.Generic.List<CommonButton> _footerButtons;
		//ctc:END

		Type IDataContextType.DataContextType { get { return typeof(BoostDailyBarrierSettingDialogModel); } }
		public BoostDailyBarrierSettingDialogModel ViewModel
		{
			get { return (BoostDailyBarrierSettingDialogModel)DataContext; }
		}
		private void OnStart()
		{
			this.DataContextChanged
				.Subscribe(dc =>
				{
					if (this.ViewModel == null) return;
					// Binds the OK and time buttons to the new model before its values are shown.
					this.SetBindingThis(this.ViewModel);
					this.SetStartTime(this.ViewModel == null ? null : this.ViewModel.StartTime);
					this.SetEndTime(this.ViewModel == null ? null : this.ViewModel.EndTime);
					this.SetDailyBarrierEffectSeconds(this.ViewModel == null ? default(System.Int32) : this.ViewModel.DailyBarrierEffectSeconds);
				});
			this.SourcePropertyChangedEvent.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "StartTime": this.SetStartTime(this.ViewModel == null ? null : this.ViewModel.StartTime); break;
					case "EndTime": this.SetEndTime(this.ViewModel == null ? null : this.ViewModel.EndTime); break;
					case "DailyBarrierEffectSeconds": this.SetDailyBarrierEffectSeconds(this.ViewModel == null ? default(System.Int32) : this.ViewModel.DailyBarrierEffectSeconds); break;
					// Recognized, but it updates nothing in this view.
					case "DailyBarrierShortestDueSeconds": break;
				}
			});
			if (this.ViewModel != null)
			{
				this.SetBindingThis(this.ViewModel);
				this.SetStartTime(this.ViewModel == null ? null : this.ViewModel.StartTime);
				this.SetEndTime(this.ViewModel == null ? null : this.ViewModel.EndTime);
				this.SetDailyBarrierEffectSeconds(this.ViewModel == null ? default(System.Int32) : this.ViewModel.DailyBarrierEffectSeconds);
			}
		}
		private CommonButton CancelButton { get { return this._footerButtons[0]; } }
		private CommonButton OkButton { get { return this._footerButtons[1]; } }
		protected override void StartInternal()
		{
			base.StartInternal();
			this.OnStart();
			{
				this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingDialog.CheckShieldBarrierActivationTime;
				this._timeLabelTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
				this._timeLabelTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_Common.FromMinutes;
				this._timeLabelTexts[2].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
				this._timeLabelTexts[3].text = I2.Loc.ScriptLocalization.TermDefinition_Common.ToMinutes;
				this._cautionText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingDialog.ShieldCannotBeActivated;
				this.CancelButton.Sound = SoundEffectNames.Cancel;
				this.CancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel;
				this.OkButton.Sound = SoundEffectNames.Ok;
				this.OkButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Confirm;
				// Only Cancel is wired here, because OK needs the view model and is subscribed in
				// SetBindingThis. Close() with no argument ends the dialog without a chosen time.
				this.CancelButton.Click.Subscribe(_ => this.Close());
			}
			;
		}

		private void SetBindingThis(BoostDailyBarrierSettingDialogModel value)
		{
			// Each subscription captures this model and is added to DataContextDisposables, which
			// ties its lifetime to that collection. OK starts the confirmation coroutine
			// fire-and-forget, so its outcome is handled inside ShowConfirmDialogIterator.
			this.DataContextDisposables.Add(this.OkButton.Click.Subscribe(_ => WelneLio.TaskHelper.StartCoroutine(this.ShowConfirmDialogIterator(value)).FireAndForget()));
			// The press state from each press event is forwarded along with the step, so AddTime
			// is called for both press and release.
			this.DataContextDisposables.Add(this._timeButtons[0].Press.Subscribe(e => value.AddTime(1, 0, e.EventArgs.IsPressed)));
			this.DataContextDisposables.Add(this._timeButtons[1].Press.Subscribe(e => value.AddTime(-1, 0, e.EventArgs.IsPressed)));
			this.DataContextDisposables.Add(this._timeButtons[2].Press.Subscribe(e => value.AddTime(0, 1, e.EventArgs.IsPressed)));
			this.DataContextDisposables.Add(this._timeButtons[3].Press.Subscribe(e => value.AddTime(0, -1, e.EventArgs.IsPressed)));
		}

		/// <summary>
		/// Closes with the start time only when the confirmation is accepted.
		/// </summary>
		private IEnumerator ShowConfirmDialogIterator(BoostDailyBarrierSettingDialogModel value)
		{
			// Waits on the modal confirmation, whose model is built from this model's current
			// state; a false result leaves this dialog open.
			var t = this.GetDialogGroup().ShowModalResultDialogAsync<bool>(value.CreateBoostDailyBarrierSettingConfirmationDialogModel());
			yield return t;
			if (t.Result)
			{
				this.Close(value.StartTime);
			}
		}

		private void SetDailyBarrierEffectSeconds(int value)
		{
			// Only the Hours component is shown: 7200 seconds gives 2, while 90000 seconds (25
			// hours) gives 1, because whole days go to Days.
			TimeSpan remain = System.TimeSpan.FromSeconds(value);
			this._descriptionText.text =
				string.Format(
					I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingDialog.DoYouWantToChangeShieldReservationTime,
					remain.Hours
				);
		}

		/// <summary>
		/// Indices 0 and 1 hold the start hour and minute, the same layout as in the confirmation
		/// dialog.
		/// </summary>
		private void SetStartTime(TimeOfDay value)
		{
			var t = value.ToLocalTimeOfDay();
			this._timeValueTexts[0].text = t.Hour.ToString();
			this._timeValueTexts[1].text = t.Minute.ToZeroPadding(2);
		}

		private void SetEndTime(TimeOfDay value)
		{
			var t = value.ToLocalTimeOfDay();
			this._timeValueTexts[2].text = t.Hour.ToString();
			this._timeValueTexts[3].text = t.Minute.ToZeroPadding(2);
		}
	}
}
