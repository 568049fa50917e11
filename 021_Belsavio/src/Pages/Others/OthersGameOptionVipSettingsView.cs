/*
 * Shows a VIP rank hide toggle that mirrors the view model's IsVipRankHidden. StartInternal sets
 * the texts and turns the toggle off, then OnStart binds. Binding happens at once if a view model
 * exists and again on every data context change. Each binding copies the model value into the
 * toggle and writes later toggle changes back to the model.
 */
using WelneLio.UI.Controls;
using WelneLio;
using WelneLio.UI.Controls.BindingTarget;
using GeneratedCommon.Tasks;
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Belsavio.Models;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;

namespace Belsavio.Pages.Others
{
    [DataContextType(typeof(OthersGameOptionVipSettingsViewModel))]
    public class OthersGameOptionVipSettingsView : WelneLio.UI.Controls.CommonView, IDataContextType
    {
        #region serialize field
        [SerializeField] Text _headerText = null;
        [SerializeField] Text _descriptionText = null;
        [SerializeField] CommonToggle _hiddenToggle = null;
        #endregion

        #region properties

        Type IDataContextType.DataContextType => typeof(OthersGameOptionVipSettingsViewModel);

        public OthersGameOptionVipSettingsViewModel ViewModel { get { return (OthersGameOptionVipSettingsViewModel)DataContext; } }

        #endregion

        #region private methods
        void OnStart()
        {
            // The view rebinds on every data context change; a null view model is skipped.
            DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) return;
                SetBindingThis(this.ViewModel);
            });

            this.SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(OthersGameOptionVipSettingsViewModel.IsVipRankHidden):
                            break;
                    }
                });

            if (this.ViewModel != null)
                SetBindingThis(this.ViewModel);
        }
        #endregion

        #region Overiide Methods

        protected override void StartInternal()
        {
            base.StartInternal();

            _headerText.text = ScriptLocalization.TermDefinition_OthersGameOptionVipSettingsView.HeaderText;
            _descriptionText.text = ScriptLocalization.TermDefinition_OthersGameOptionVipSettingsView.DescriptionText;
            _hiddenToggle.Text.text = ScriptLocalization.TermDefinition_OthersGameOptionVipSettingsView.HideVIPRank;

            // The toggle starts off, so it shows "not hidden" until a view model is bound.
            _hiddenToggle.IsOn = false;

            this.OnStart();
        }

        #endregion

        #region Binding Methods

        /// <summary>
        /// The toggle takes the model value before the write-back subscription exists. Even if that
        /// value were written back, the model setter ignores an unchanged mode. The subscription
        /// lives in DataContextDisposables and ends with the data context.
        /// </summary>
        void SetBindingThis(OthersGameOptionVipSettingsViewModel value)
        {
            _hiddenToggle.IsOn = value.IsVipRankHidden;

            this.DataContextDisposables.Add(
                _hiddenToggle.IsOnChanged
                    .Subscribe(isOn =>
                    {
                        value.IsVipRankHidden = isOn;
                    }));
        }
        #endregion
    }
}
