/*
 * Shows a confirmation dialog that warns that equipment about to be sold belongs to one or more
 * equipment suites, and resolves to true on OK and false on Cancel. The model carries the
 * equipment name and an array of suites. The dialog reads the model from DataContext when it
 * starts and again whenever the context changes. StartInternal binds that content, sets the fixed
 * localized texts and wires both buttons, with the click subscriptions kept in Disposables.
 */
using I2.Loc;
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using WelneLio;

namespace Belsavio.Pages.Equipment
{
    [DataContextType(typeof(EquipmentSuiteSellingConfirmationDialogModel))]
    public class EquipmentSuiteSellingConfirmationDialog : ResultDialogBase<bool>, IDataContextType
    {
        #region AssetMembers

        [SerializeField]
        Text _titleText;

        [SerializeField]
        Text _descriptionText;

        [SerializeField]
        Text _nameText;

        [SerializeField]
        Text _suitesText;

        [SerializeField]
        Text _warningText;

        [SerializeField]
        List<CommonButton> _footerButtons;

        #endregion AssetMembers

        #region IDataContextType

        Type IDataContextType.DataContextType { get { return typeof(EquipmentSuiteSellingConfirmationDialogModel); } }

        public EquipmentSuiteSellingConfirmationDialogModel ViewModel { get { return (EquipmentSuiteSellingConfirmationDialogModel)DataContext; } }

        #endregion IDataContextType

        #region Event

        void OnStart()
        {
            // バインドビハインド
            DataContextChanged
                .Subscribe(dc =>
                {
                    // Skips rendering when the context has been cleared, leaving the previous
                    // texts on screen.
                    if (ViewModel == null) { return; }

                    SetName(ViewModel?.Name);
                    SetSuites(ViewModel?.Suites);
                });

            // 初回描画
            if (ViewModel != null)
            {
                SetName(ViewModel?.Name);
                SetSuites(ViewModel?.Suites);
            }
        }

        #endregion Event

        #region UI

        /// <summary>
        /// _footerButtons needs at least two entries in this order: index 0 is Cancel and index 1
        /// is OK; with fewer entries these getters throw.
        /// </summary>
        CommonButton CancelButton { get { return _footerButtons[0]; } }
        CommonButton OKButton { get { return _footerButtons[1]; } }
        #endregion UI

        protected override void StartInternal()
        {
            base.StartInternal();

            // Renders the current model right away and also follows later changes, so content
            // appears whether the model was assigned before or after start.
            OnStart();

            _titleText.text = ScriptLocalization.TermDefinition_Common.Warning.InsertAutoSpacing(10);
            _descriptionText.text = ScriptLocalization.TermDefinition_EquipmentSuiteSellingConfirmationDialog.EquipmentThatIsAboutToBeSoldIsRegisteredToFollowingSet;
            _warningText.text = ScriptLocalization.TermDefinition_EquipmentSuiteSellingConfirmationDialog.SlotThatWasEquipedWillBecomeUnequipedStateIfYouSell;

            CancelButton.Sound = SoundEffectNames.Cancel;
            CancelButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;
            // Cancel closes the dialog with result false, while OK below closes it with true.
            Disposables.Add(CancelButton.Click
                .Subscribe(_ => Close(false)));

            OKButton.Label = ScriptLocalization.TermDefinition_EquipmentSuiteSellingConfirmationDialog.ConfirmToSell;
            Disposables.Add(OKButton.Click
                .Subscribe(_ => Close(true)));
        }

        void SetName(string value)
        {
            _nameText.text = value;
        }

        void SetSuites(Belsavio.DataModels.EquipmentSuite[] value)
        {
            // Each suite becomes one line formatted from SetFormat with its Id, so suites with Ids
            // 3 and 7 give two lines joined by a newline; a null array throws inside Select.
            _suitesText.text = string.Join("\n",
                value.Select(x => string.Format(ScriptLocalization.TermDefinition_EquipmentSuiteSellingConfirmationDialog.SetFormat, x.Id)).ToArray());
        }
    }

    public class EquipmentSuiteSellingConfirmationDialogModel
    {
        public EquipmentSuiteSellingConfirmationDialogModel(string name, IEnumerable<Belsavio.DataModels.EquipmentSuite> suites)
        {
            Name = name;
            // ToArray copies the sequence once, so later changes to the source don't reach the
            // dialog; suites must not be null.
            Suites = suites.ToArray();
        }

        public string Name { get; private set; }
        public Belsavio.DataModels.EquipmentSuite[] Suites { get; private set; }
    }
}
