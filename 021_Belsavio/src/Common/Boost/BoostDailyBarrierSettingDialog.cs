/*
 * A Unity dialog for picking the daily start time of the shield barrier, which closes with that
 * TimeOfDay as its result. Start-up sets the localized labels, makes Cancel close with no result,
 * and subscribes to data-context and property-change events so the four time texts and the
 * description follow the model. Each model that gets bound is wired by SetBindingThis: the four
 * time buttons drive the model's AddTime press-and-hold stepping, and OK starts
 * ShowConfirmDialogIterator. That coroutine either shows a warning and leaves the dialog open, or
 * asks for confirmation and then closes with the model's StartTime.
 */
namespace Belsavio.Common.Boost
{
    using System;
    using System.Collections;
    using System.Reactive.Linq;
    using System.Collections.Generic;
    using WelneLio;
    using WelneLio.UI.Controls.BindingTarget;
    using WelneLio.UI.Controls;
    using TaskNavigation.Navigatables.Dialogs;
    using UniRx;
    using UnityEngine;
    using UnityEngine.UI;
    using Belsavio.DataModels;
    using GeneratedCommon.Tasks;
    
    
    [DataContextTypeAttribute(typeof(BoostDailyBarrierSettingDialogModel))]
    public class BoostDailyBarrierSettingDialog : ResultDialogBase<TimeOfDay>, IComposite, IDataContextType, Belsavio.Dialog.IDialogUser
    {
        
        [SerializeField()]
        private Text _titleText;
        
        [SerializeField()]
        private Text _descriptionText;
        
        /// <summary>
        /// Indexed by SetStartTime and SetEndTime as 0 start hour, 1 start minute, 2 end hour, 3
        /// end minute, so at least four entries must be assigned.
        /// </summary>
        [SerializeField()]
        private System.Collections.Generic.List<Text> _timeValueTexts;
        
        /// <summary>
        /// Filled in StartInternal as 0 and 2 hour labels, 1 the "from" minutes label and 3 the
        /// "to" minutes label.
        /// </summary>
        [SerializeField()]
        private System.Collections.Generic.List<Text> _timeLabelTexts;
        
        /// <summary>
        /// Wired in SetBindingThis as 0 hour up, 1 hour down, 2 minute up, 3 minute down; each
        /// press and release is passed to the model.
        /// </summary>
        [SerializeField()]
        private System.Collections.Generic.List<CommonTangible> _timeButtons;
        
        [SerializeField()]
        private Text _cautionText;
        
        /// <summary>
        /// Read through CancelButton (index 0) and OkButton (index 1), so the list needs at least
        /// two entries in that order.
        /// </summary>
        [SerializeField()]
        private System.Collections.Generic.List<CommonButton> _footerButtons;
        
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(Belsavio.Common.Boost.BoostDailyBarrierSettingDialogModel);
            }
        }
        
        public Belsavio.Common.Boost.BoostDailyBarrierSettingDialogModel ViewModel
        {
            get
            {
                // A null DataContext gives null here; a context of another type would throw
                // InvalidCastException at this cast.
                return ((Belsavio.Common.Boost.BoostDailyBarrierSettingDialogModel)(this.DataContext));
            }
        }
        
        private void OnStart()
        {
            // Runs on every context change: binds the new model's buttons and repaints all times
            // and the description, but does nothing when the context is cleared to null.
            this.DataContextChanged.Subscribe(((e) => 
            {
                var vm = this.ViewModel;
                if ((vm == null))
                {
                    return;
                }
                this.SetBindingThis(vm);
                this.SetStartTime(vm != null ? vm.StartTime : default(Belsavio.DataModels.TimeOfDay));
                this.SetEndTime(vm != null ? vm.EndTime : default(Belsavio.DataModels.TimeOfDay));
                this.SetDailyBarrierEffectSeconds((vm != null ? vm.DailyBarrierEffectSeconds : 0));
            }));
            // The names match the PropertyChangedEventArgs strings used by the model, so only the
            // affected texts are repainted; "DailyBarrierShortestDueSeconds" is recognised but
            // changes nothing on screen.
            base.SourcePropertyChangedEvent.Subscribe(((e) => 
            {
                var vm = this.ViewModel;
                switch (e.EventArgs.PropertyName)
                {
                    case "StartTime":
                        this.SetStartTime(vm != null ? vm.StartTime : default(Belsavio.DataModels.TimeOfDay));
                        break;
                    case "EndTime":
                        this.SetEndTime(vm != null ? vm.EndTime : default(Belsavio.DataModels.TimeOfDay));
                        break;
                    case "DailyBarrierEffectSeconds":
                        this.SetDailyBarrierEffectSeconds((vm != null ? vm.DailyBarrierEffectSeconds : 0));
                        break;
                    case "DailyBarrierShortestDueSeconds":
                        break;
                }
            }));
            // Covers a context that was set before the subscriptions above existed, by doing the
            // same bind-and-repaint once now.
            var model = this.ViewModel;
            if ((model == null))
            {
                return;
            }
            this.SetBindingThis(model);
            this.SetStartTime(model != null ? model.StartTime : default(Belsavio.DataModels.TimeOfDay));
            this.SetEndTime(model != null ? model.EndTime : default(Belsavio.DataModels.TimeOfDay));
            this.SetDailyBarrierEffectSeconds((model != null ? model.DailyBarrierEffectSeconds : 0));
        }
        
        private CommonButton CancelButton
        {
            get
            {
                return this._footerButtons[0];
            }
        }
        
        private CommonButton OkButton
        {
            get
            {
                return this._footerButtons[1];
            }
        }
        
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingDialog.CheckShieldBarrierActivationTime;
            this._timeLabelTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
            this._timeLabelTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_Common.FromMinutes;
            this._timeLabelTexts[2].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hour;
            this._timeLabelTexts[3].text = I2.Loc.ScriptLocalization.TermDefinition_Common.ToMinutes;
            this._cautionText.text = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingDialog.ShieldCannotBeActivated;

            // Cancel closes with no result value, whereas OK never closes directly; closing with a
            // time only happens inside ShowConfirmDialogIterator after confirmation.
            this.CancelButton.Sound = SoundEffectNames.Cancel;
            this.CancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel;
            this.OkButton.Sound = SoundEffectNames.Ok;
            this.OkButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Confirm;
            this.CancelButton.Click.Subscribe(((_) => 
            {
                base.Close();
            }));
        }
        
        /// <summary>
        /// Subscriptions go into DataContextDisposables, so their lifetime follows that collection
        /// rather than this view. Each Press event forwards IsPressed: a press makes AddTime step
        /// once and then keep repeating, and a release cancels the repeat.
        /// </summary>
        private void SetBindingThis(BoostDailyBarrierSettingDialogModel value)
        {
            // 確認
            this.DataContextDisposables.Add(this.OkButton.Click.Subscribe(() => {
                // The coroutine runs fire-and-forget, so the click handler returns at once and the
                // dialogs it opens are awaited inside the coroutine.
                TaskHelper.StartCoroutine(ShowConfirmDialogIterator(value)).FireAndForget();
            }));
            this.DataContextDisposables.Add(this._timeButtons[0].Press.Subscribe(e => value.AddTime(1, 0, e.EventArgs.IsPressed)));
            this.DataContextDisposables.Add(this._timeButtons[1].Press.Subscribe(e => value.AddTime(-1, 0, e.EventArgs.IsPressed)));
            this.DataContextDisposables.Add(this._timeButtons[2].Press.Subscribe(e => value.AddTime(0, 1, e.EventArgs.IsPressed)));
            this.DataContextDisposables.Add(this._timeButtons[3].Press.Subscribe(e => value.AddTime(0, -1, e.EventArgs.IsPressed)));
        }
        
        /// <summary>
        /// Blocks the reservation when the server clock has already reached the end time computed
        /// for the new start time, otherwise opens the confirmation dialog and closes with the start
        /// time once it is accepted.
        /// </summary>
        private IEnumerator ShowConfirmDialogIterator(BoostDailyBarrierSettingDialogModel value)
        {
            // Takes a snapshot of the current StartTime and EndTime, so later button presses do
            // not change the model being checked and confirmed.
            var model = value.CreateBoostDailyBarrierSettingConfirmationDialogModel();
            
            // 警告
            if (value.CurrentServerTime >= model.EndTime.ToLocalTime())
            {
                var title = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingDialog.TitleCannotBeReserved;
                var message = I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingDialog.CannotReserveApproachedMaintenance;
                var showMessage = ShowMessageDialogHelper.createShowMessageDialogModel(message,
                   ShowMessageDialogHelper.okTextInfo(),
                   cancelButtonInfo: null,
                   title: title);
                var dialog = Belsavio.Dialog.ShowMessageDataLauncher.Generate(showMessage);
                // Waits until the warning is dismissed, then stops without closing, leaving the
                // setting dialog open so another time can be chosen.
                yield return RoutineStack.Push("LockAccessWhenOccurredDailyBarrierTimeoutRoutine", dialog.TaskRunAsObserable());
                yield break;
            }

            // Set only through the Do side effect, so it stays false if the confirmation dialog
            // emits false or nothing at all.
            var confirmed = false;
            yield return RoutineStack.Push("BoostDailyBarrierSettingConfirmationDialogIterator", model.ConfigureAsDialog().Do(x => confirmed = x));
            if (confirmed)
            {
                // Only StartTime becomes the ResultDialogBase<TimeOfDay> result; the end time is
                // not returned.
                base.Close(value.StartTime);
            }
        }
        
        private void SetDailyBarrierEffectSeconds(int value)
        {
            // Only the Hours component of the span is shown. For example, 7200 s gives 2, 5400 s
            // (1 h 30 min) gives 1 because minutes are dropped, and 90000 s (25 h) gives 1 because
            // whole days are dropped.
            var ts = TimeSpan.FromSeconds(value);
            this._descriptionText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_BoostDailyBarrierSettingDialog.DoYouWantToChangeShieldReservationTime, ts.Hours);
        }
        
        private void SetStartTime(TimeOfDay value)
        {
            // Converted to local time of day before display. Hours are not padded (9 shows "9"),
            // while minutes are padded to two digits (5 shows "05").
            var local = value.ToLocalTimeOfDay();
            this._timeValueTexts[0].text = local.Hour.ToString();
            this._timeValueTexts[1].text = local.Minute.ToZeroPadding(2);
        }
        
        private void SetEndTime(TimeOfDay value)
        {
            var local = value.ToLocalTimeOfDay();
            this._timeValueTexts[2].text = local.Hour.ToString();
            this._timeValueTexts[3].text = local.Minute.ToZeroPadding(2);
        }
    }
}
