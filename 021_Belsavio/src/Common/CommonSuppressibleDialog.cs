/*
 * A common Yes/No/Close dialog with an extra suppress toggle. StartInternal gives the three
 * buttons their sounds and names, then binds the model at once or on each later
 * DataContextChanged. Binding hands the model to the base handler and sets the toggle's label and
 * initial state from the model. On a click of any button, it saves the suppression option if the
 * toggle is on at that moment.
 */
using System;
using System.Reactive.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UniRx;
using UnityEngine;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Common
{
    [DataContextType(typeof(CommonSuppressibleDialogModel))]
    public class CommonSuppressibleDialog : CommonDialogBase, IDataContextType
    {
        #region Inspector

        [SerializeField]
        CommonToggle _suppressibleToggle;

        #endregion

        #region Accessor

        Type IDataContextType.DataContextType
        {
            get { return typeof(CommonSuppressibleDialogModel); }
        }

        public CommonSuppressibleDialogModel ViewModel
        {
            get
            {
                return (CommonSuppressibleDialogModel)this.DataContext;
            }
        }

        #endregion

        void OnStart()
        {
            this.DataContextChanged
                .Subscribe(dc =>
                {
                    if (this.ViewModel == null) return;
                    this.SetBindingThis(this.ViewModel);
                });

            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
            }
        }

        /// <summary>
        /// Button and title texts both go through InsertAutoSpacing with the same argument, 10.
        /// </summary>
        protected override string FormatButtonText(string text)
        {
            return text.InsertAutoSpacing(10);
        }

        protected override string FormatTitleText(string text)
        {
            return text.InsertAutoSpacing(10);
        }

        protected override string CloseButtonText
        {
            get { return ScriptLocalization.TermDefinition_Common.Close; }
        }

        protected override string NegativeButtonText
        {
            get { return ScriptLocalization.TermDefinition.No; }
        }

        protected override string PositiveButtonText
        {
            get { return ScriptLocalization.TermDefinition.Yes; }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            // The base buttons are cast to CommonButton to set sound and name; a button of another
            // type would throw InvalidCastException here.
            var closeButton = (CommonButton)this.CloseButton;
            closeButton.Sound  = SoundEffectNames.Cancel;
            closeButton.Name   = "CloseButton";

            var negativeButton = (CommonButton)this.NegativeButton;
            negativeButton.Sound  = SoundEffectNames.Cancel;
            negativeButton.Name   = "NegativeButton";

            var positiveButton = (CommonButton)this.PositiveButton;
            positiveButton.Sound  = SoundEffectNames.Ok;
            positiveButton.Name   = "PositiveButton";
            
            // Binding runs after the buttons are set up, so the click subscriptions attach to
            // configured buttons.
            OnStart();
        }

        void SetBindingThis(CommonSuppressibleDialogModel value)
        {
            base.OnDataContextChangedInternal(value);

            // All three buttons count, including Close and No, and the toggle is read at click
            // time, so unchecking it before the click prevents saving.
            Observable
                .Merge(
                    this.PositiveButton.Click,
                    this.NegativeButton.Click,
                    this.CloseButton.Click)
                .Subscribe(_ =>
                {
                    if (_suppressibleToggle.IsOn)
                    {
                        value.SaveSuppressedDialogOption();
                    }
                })
                .AddTo(this.DataContextDisposables);

            if (value != null)
            {
                _suppressibleToggle.Label = ScriptLocalization.TermDefinition_CommonSuppressibleDialog.Suppress;
                // Each bind resets the toggle to the model's DefaultCheckbox, discarding any
                // earlier change by the user.
                _suppressibleToggle.IsOn = value.DefaultCheckbox;
            }
        }
    }
}
