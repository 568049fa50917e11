/*
 * Menu dialog for one equipment suite, offering symbol selection, swap and close. StartInternal
 * binds the model first and then fills the title and button labels from localized terms. The
 * symbol and swap buttons close the dialog with a result that carries the chosen action and the
 * view model's SuiteId. The close button closes it without a result. Binding happens at start for
 * a model already present and again whenever the data context changes.
 */
#nullable enable
using System;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio;
using GeneratedCommon;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using GeneratedCommon.Data;
using TaskNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Type = System.Type;

namespace Belsavio.Pages.Valiant
{
    [DataContextType(typeof(ValiantEquipmentSuiteMenuDialogModel))]
    public class ValiantEquipmentSuiteMenuDialog : ResultDialogBase<ValiantEquipmentSuiteMenuResult>, IDataContextType
    {
        [SerializeField]
        private Text _titleText = default!;

        [SerializeField]
        private CommonButton _symbolButton = default!;

        [SerializeField]
        private CommonButton _swapButton = default!;

        [SerializeField]
        private CommonButton _closeButton = default!;

        Type IDataContextType.DataContextType { get { return typeof(ValiantEquipmentSuiteMenuDialogModel); } }

        public ValiantEquipmentSuiteMenuDialogModel ViewModel { get { return (ValiantEquipmentSuiteMenuDialogModel)DataContext; } }

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // The cast property yields null while no context is set, so binding waits until a
                // model arrives.
                if (ViewModel == null) return;

                SetBindingThis(ViewModel);
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteMenuDialog.DialogTitle;
            _symbolButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteSymbolSelectionPage.PageTitle;
            _swapButton.Label = I2.Loc.ScriptLocalization.TermDefinition_ValiantEquipmentSuiteSwapPage.PageTitle;
            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;

            // Kept in Disposables, not DataContextDisposables, because closing does not read the
            // model and is subscribed once per start.
            Disposables.Add(_closeButton.Click.Subscribe(_ =>
            {
                Close();
            }));
        }

        private void SetBindingThis(ValiantEquipmentSuiteMenuDialogModel value)
        {
            // Each handler captures this model, so the SuiteId sent is the one of the model bound
            // when the subscription was made.
            DataContextDisposables.Add(_symbolButton.Click.Subscribe(_ =>
            {
                Close(new ValiantEquipmentSuiteMenuResult(ValiantEquipmentSuiteMenuResult.ResultType.Symbol, value.SuiteId));
            }));

            DataContextDisposables.Add(_swapButton.Click.Subscribe(_ =>
            {
                Close(new ValiantEquipmentSuiteMenuResult(ValiantEquipmentSuiteMenuResult.ResultType.Swap, value.SuiteId));
            }));
        }
    }
}
