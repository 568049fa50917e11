/*
 * Shows a dialog listing the player's current marches by binding the view model's Operations array
 * to a list view, with a fallback message when the array is null or empty. StartInternal first
 * calls OnStart, which re-applies the array whenever the data context changes or raises an
 * "Operations" property change, then sets the localized labels and close handlers. The dialog
 * closes with the TrakingInfo chosen in the list, or with no result from the close button.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Pages.Field;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Common.Operation
{

    [DataContextType(typeof(OperationDialogModel))]
    public class OperationDialog : ResultDialogBase<TrakingInfo>, IDataContextType
    {
        [SerializeField]
        Text _titleText = null;
        [SerializeField]
        Text _messageText = null;
        [SerializeField]
        ListView _contentListView = null;
        [SerializeField]
        CommonButton _closeButton = null;

        Type IDataContextType.DataContextType { get { return typeof(OperationDialogModel); } }
        public OperationDialogModel ViewModel { get { return (OperationDialogModel)DataContext; } }
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A context cleared to null is ignored, so the list keeps showing the previous
                // operations.
                if (ViewModel == null) return;
                SetOperations(ViewModel?.Operations);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Operations":
                        SetOperations(ViewModel?.Operations);
                        break;
                }
            });
            // Applies a context that is already present at start, without waiting for a change
            // event.
            if (ViewModel != null)
            {
                SetOperations(ViewModel?.Operations);
            }
        }

        protected override void StartInternal()
        {
            OnStart();

            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_OperationDialog.ListOfCurrentMarch;
            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;
            Disposables.Add(_closeButton.Click.Subscribe(() => Close()));
            // Choosing an entry in the list closes the dialog with that entry's TrakingInfo as the
            // result.
            Disposables.Add(_contentListView.SubscribeResult<TrakingInfo>(c =>
            {
                Close(c);
            }));
        }

        void SetOperations(OperationContentModel[] value)
        {
            // Null counts as empty: null or zero entries show the no-marching-troops text, and one
            // or more entries clear it. The list view still receives the raw value, null included.
            _messageText.text = (value ?? Enumerable.Empty<OperationContentModel>()).Any()
                                    ? string.Empty
                                    : I2.Loc.ScriptLocalization.TermDefinition_OperationDialog.NoCurrentlyMarchingTroopsFound;
            _contentListView.DataContext = value;
        }
    }
}
