/*
 * Shows one language as a button in the language list, labelled from its
 * StartupLanguageSelectionContentModel. At start, and again whenever the data context changes to a
 * non-null model, it sets the button label and subscribes the button's click, re-raising it
 * through the inherited _Click stream with this content as the value.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Startup
{
    [DataContextType(typeof(StartupLanguageSelectionContentModel))]
    public class StartupLanguageSelectionContent : CommonTangible, IDataContextType
    {
        /// <summary>
        /// 言語ボタン。
        /// </summary>
        [SerializeField]
        private CommonButton _languageButton;


        System.Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(StartupLanguageSelectionContentModel);
            }
        }

        public StartupLanguageSelectionContentModel ViewModel
        {
            get
            {
                return (StartupLanguageSelectionContentModel)this.DataContext;
            }
        }


        /// <summary>
        /// The DataContextChanged subscription covers contexts set later, and the direct check
        /// handles a context that was already set before start.
        /// </summary>
        private void OnStart()
        {
            this.DataContextChanged
                .Subscribe(dc => {
                    if (this.ViewModel == null) { return; }

                    this.SetBindingThis(this.ViewModel);
                    this.SetLabel(this.ViewModel == null ? null: this.ViewModel.Label);
                });

            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetLabel(this.ViewModel == null ? null : this.ViewModel.Label);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            this.OnStart();
        }

        /// <summary>
        /// The subscription goes into DataContextDisposables, so it belongs to the current data
        /// context rather than to the whole component.
        /// </summary>
        private void SetBindingThis(StartupLanguageSelectionContentModel value)
        {
            DataContextDisposables.Add(
                this._languageButton
                    .Click
                    .Subscribe(_ => this._Click.OnNext(this))
                );
        }

        private void SetLabel(string value)
        {
            this._languageButton.Label = value;
        }
    }
}
