/*
 * Lets the user pick a language at startup and closes with the chosen language code as the
 * dialog's string result. At start it sets a two-line title, the second line in smaller rich-text
 * size, and binds the list view to the model's language contents both for an already set data
 * context and for each later non-null one. Clicking an item closes the dialog with that item's
 * LanguageCode.
 */
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Startup
{
    [DataContextType(typeof(StartupLanguageSelectionDialogModel))]
    public class StartupLanguageSelectionDialog : ResultDialogBase<string>, WelneLio.UI.Controls.IComposite, IDataContextType, IDialogUser
    {
        /// <summary>
        /// タイトル テキスト。
        /// </summary>
        [SerializeField]
        private Text _titleText = null;

        /// <summary>
        /// 言語一覧ビュー
        /// </summary> 
        [SerializeField]
        private ListView _languageListView;


        System.Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(StartupLanguageSelectionDialogModel);
            }
        }

        public StartupLanguageSelectionDialogModel ViewModel
        {
            get
            {
                return (StartupLanguageSelectionDialogModel)this.DataContext;
            }
        }


        private void OnStart()
        {
            this.DataContextChanged
                .Subscribe(dc => {
                    if (this.ViewModel == null) { return; }

                    this.SetBindingThis(this.ViewModel);
                });

            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            this.OnStart();

            // The <size=24> rich-text tag shows the second localized term smaller on its own line
            // below the first.
            _titleText.text
                = I2.Loc.ScriptLocalization.TermDefinition_OthersGameOptionGeneralContent.LanguageSetting
                    + "\n<size=24>" 
                    + I2.Loc.ScriptLocalization.TermDefinition_StartupTitleView.LanguageSettings 
                    + "</size>";
        }

        /// <summary>
        /// Reads LanguageContents, which builds a new array on each access, and adds the click
        /// subscription to DataContextDisposables so it belongs to the current data context.
        /// </summary>
        private void SetBindingThis(StartupLanguageSelectionDialogModel value)
        {
            _languageListView.DataContext = value.LanguageContents;
            DataContextDisposables.Add(
                _languageListView
                    .ItemClicked
                    .Subscribe<StartupLanguageSelectionContentModel>(arg => {
                        Close(arg.LanguageCode); // 閉じる。
                    })
                );
        }
    }
}
