/*
 * Drives one toggle row in a language list from an AllianceLanguageSelectionContentModel. Binding
 * runs once at start if a model is already set, and again whenever the data context changes. Each
 * binding copies the row label and switches the toggle on when the row's code equals the
 * alliance's current code. It also forwards each switch-on to the toggle's click stream, so a
 * containing list can react to the selection. The model is read-only after construction.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceLanguageSelectionContentModel))]
    public class AllianceLanguageSelectionContent : CommonToggle, WelneLio.IDataContextType
    {
        #region __Field__

        #endregion

        #region __Property__

        #region WelneLio.IDataContextType メンバ

        Type IDataContextType.DataContextType { get { return typeof(AllianceLanguageSelectionContentModel); } }

        #endregion

        public AllianceLanguageSelectionContentModel ViewModel { get { return (AllianceLanguageSelectionContentModel)base.DataContext; } }

        #endregion

        #region __Method__

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                this.SetBindingThis(ViewModel);
            });

            if (ViewModel != null)
            {
                this.SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
        }
        #region -- SetBinding --

        private void SetBindingThis(AllianceLanguageSelectionContentModel value)
        {
            this.Label = value.Label;

            // Plain string equality, so a row with a null code is on when the current code is also
            // null.
            this.IsOn = value.LanguageCode == value.CurrentAllianceLanguageCode;

            // Only a switch to on emits a click; switching off sends nothing, so listeners see
            // just the newly chosen row.
            this.DataContextDisposables.Add(IsOnChanged.Subscribe((isOn) =>
            {
                if (isOn)
                {
                    this._Click.OnNext(this);
                }
            }));
        }

        #endregion
        #endregion
    }

    public class AllianceLanguageSelectionContentModel
    {
        public AllianceLanguageSelectionContentModel(
            string currentAllianceLanguageCode,
            string languageCode,
            string languageLabel)
        {
            this.CurrentAllianceLanguageCode = currentAllianceLanguageCode;
            this.LanguageCode = languageCode;
            this.Label = languageLabel;
        }

        public string CurrentAllianceLanguageCode { get; private set; }

        public string LanguageCode { get; private set; }

        public string Label { get; private set; }
    }
} // namespace
