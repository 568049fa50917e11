/*
 * Shows a dialog for choosing an alliance's language and closes with the choice. At start it binds
 * the model, then fills the title, description and button texts and sounds. The list view is fed
 * the model's rows, and each row click writes that row's code into the model's selected code. OK
 * compares that code with the code the dialog opened with to decide whether to return a result.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using UniRx;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Alliance
{
    /// <summary>
    /// Carries the chosen code back to the dialog's caller; the code may be null when the
    /// any-language row was chosen.
    /// </summary>
    public class AllianceLanguageCodeResult
    {
        public string LanguageCode;

        public AllianceLanguageCodeResult(string languageCode)
        {
            this.LanguageCode = languageCode;
        }
    }

    [DataContextType(typeof(AllianceLanguageSelectionDialogModel))]
    public class AllianceLanguageSelectionDialog : ResultDialogBase<AllianceLanguageCodeResult>, IComposite, IDataContextType, IDialogUser
    {
        #region __Inspector__

        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private Belsavio.ListView _languageListView;

        /// <summary>
        /// Read by index: the first entry is used as Cancel and the second as OK, so at least two
        /// buttons are required.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _buttons;

        #endregion

        #region __Property__

        #region WelneLio.IDataContextType メンバ

        Type IDataContextType.DataContextType { get { return typeof(AllianceLanguageSelectionDialogModel); } }

        #endregion

        public AllianceLanguageSelectionDialogModel ViewModel { get { return (AllianceLanguageSelectionDialogModel)base.DataContext; } }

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

        private CommonButton CancelButton { get { return _buttons[0]; } }

        private CommonButton OkButton { get { return _buttons[1]; } }


        #region __Dialog__

        /// <summary>
        /// 開かれた時に呼ばれます。
        /// </summary>
        protected override void StartInternal()
        {
            this.OnStart();

            this._titleText.text = ScriptLocalization.TermDefinition_AllianceLanguageSelectionDialog.Title;
            this._descriptionText.text = ScriptLocalization.TermDefinition_AllianceLanguageSelectionDialog.Description;
            
            this.OkButton.Text.text = ScriptLocalization.TermDefinition_Common.Decision;
            this.CancelButton.Text.text = ScriptLocalization.TermDefinition_Common.Cancel;

            this.CancelButton.Sound = SoundEffectNames.Cancel;
            this.OkButton.Sound = SoundEffectNames.Ok;
        }
        #region -- SetBinding --

        private void SetBindingThis(AllianceLanguageSelectionDialogModel value)
        {
            // Cancel closes without a result, whatever row was clicked.
            this.Disposables.Add(CancelButton.Click.Subscribe(_ =>
            {
                this.Close();
            }));

            this.Disposables.Add(OkButton.Click.Subscribe(_ =>
            {
                // Example: opened with "ja", the user clicks the "en" row, so OK closes with a
                // result holding "en"; if the selection still equals the opening code, the dialog
                // closes as if cancelled.
                if (value.CurrentLanguageCode != value.SelectedAllianceLanguageCode)
                {
                    this.Close(new AllianceLanguageCodeResult(value.SelectedAllianceLanguageCode));
                }
                else
                {
                    this.Close();
                }
            }));

            this._languageListView.DataContext = value.LanguageContents;

            this.DataContextDisposables.Add(this._languageListView.ItemClicked.Subscribe<AllianceLanguageSelectionContentModel>((arg) =>
            {
                // Only the model's field changes here; the dialog stays open until OK or Cancel is
                // pressed.
                value.SelectedAllianceLanguageCode = arg.LanguageCode;
            }));
        }

        #endregion

        #endregion

        #endregion
    }

    public class AllianceLanguageSelectionDialogModel
    {
        /// <summary>
        /// Built once in the constructor and handed to the list view as its data context.
        /// </summary>
        public AllianceLanguageSelectionContentModel[] LanguageContents;

        public AllianceLanguageSelectionDialogModel(AllianceModel allianceModel, string currentLanguageCode)
        {
            // Both codes start equal, so pressing OK without clicking a row returns no result.
            this.CurrentLanguageCode = this.SelectedAllianceLanguageCode = currentLanguageCode;
            List<AllianceLanguageSelectionContentModel> list = new List<AllianceLanguageSelectionContentModel>();

            // The first row carries a null code with the any-language label, followed by one row
            // per language master in the model's order.
            list.Add(new AllianceLanguageSelectionContentModel(this.CurrentLanguageCode, null, ScriptLocalization.TermDefinition_AllianceLanguageSelectionDialog.AnyLanguage));
            foreach (var languageMaster in allianceModel.LanguageMasters)
            {
                list.Add(new AllianceLanguageSelectionContentModel(this.CurrentLanguageCode, languageMaster.LanguageCode, languageMaster.Name));
            }

            this.LanguageContents = list.ToArray();
        }

        public string CurrentLanguageCode { get; set; }

        public string SelectedAllianceLanguageCode { get; set; }
    }
}
