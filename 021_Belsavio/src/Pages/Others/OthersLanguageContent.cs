/*
 * A list item for one language. On start it binds to the current model and rebinds on each data
 * context change. Binding labels the toggle and locks it on when the model's code equals the
 * current language code in I2 Localization. Turning a toggle on is forwarded through _Click.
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
    [DataContextType(typeof(OthersLanguageContentModel))]
    public class OthersLanguageContent : WelneLio.UI.Controls.CommonView, IDataContextType
    {
        #region Serialize Field
        [SerializeField] private CommonToggle _languageToggle;
        #endregion

        #region Properties

        Type IDataContextType.DataContextType => typeof(OthersLanguageContentModel);

        public OthersLanguageContentModel ViewModel { get { return (OthersLanguageContentModel)DataContext; } }

        #endregion

        #region Private Methods

        void OnStart()
        {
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
                        case nameof(OthersLanguageContentModel.Label):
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
            this.OnStart();
        }

        #endregion

        #region Binding Methods

        void SetBindingThis(OthersLanguageContentModel value)
        {     
            _languageToggle.Label = value.Label;
            // String == compares by ordinal value. For example, a code of "en" while the current
            // code is "en" leaves the toggle on and not interactable, so the current language
            // cannot be chosen again.
            var isCurrentLanguage = value.LanguageCode == LocalizationManager.CurrentLanguageCode;
            _languageToggle.Interactable = !isCurrentLanguage;
            _languageToggle.IsOn = isCurrentLanguage;

            this.DataContextDisposables.Add(
                _languageToggle.IsOnChanged
                    .Subscribe(isOn =>
                    {
                        // Only turning on emits, and it passes this item, so the listener can read
                        // its ViewModel.
                        if (isOn)
                            this._Click.OnNext(this);
                    }));
        }
        #endregion
    }
}
