/*
 * Shows a dialog with an event outline's name and description, a localized summary header and a
 * list of help-button entries, where tapping an entry opens that entry's help document.
 * StartInternal runs the base start and then OnStart, which binds any model already present and
 * rebinds on each later non-null data context change. It then sets the localized labels and makes
 * the close button close the dialog. SetBindingThis writes the outline text, hands
 * HelpButtonContentModels to the list view and registers the item-click subscription among the
 * data context's disposables.
 */
using System;
using GeneratedCommon.Tasks;
using Belsavio.Controls;
using WelneLio;

namespace Belsavio
{
    [WelneLio.DataContextType(typeof(ColosseumRankingEventDetailDialogModel))]
    public class ColosseumRankingEventDetailDialog : TaskNavigation.Navigatables.Dialogs.DialogBase, WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, Belsavio.Dialog.IDialogUser, Belsavio.Controls.IHelpDialogUser
    {
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _titleText;
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _summaryHeaderText;
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _descriptionText;
        [UnityEngine.SerializeField]
        private ListView _contentListView;
        [UnityEngine.SerializeField]
        private CommonButton _closeButton;
        
        System.Type WelneLio.IDataContextType.DataContextType
        {
            get
            {
                return typeof(ColosseumRankingEventDetailDialogModel);
            }
        }
        
        public ColosseumRankingEventDetailDialogModel ViewModel
        {
            get
            {
                // Direct cast: a data context of another type throws InvalidCastException, while a
                // null data context yields null.
                return ((ColosseumRankingEventDetailDialogModel)(((WelneLio.UI.Controls.AsyncFrameworkElement)(this)).DataContext));
            }
        }
        
        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                // A null model is skipped, so the texts from the previous binding stay on screen.
                if (ViewModel == null)
                {
                    return ;
                }

                this.SetBindingThis(this.ViewModel);
            })
            ;
            this.SourcePropertyChangedEvent
            .Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Outline":
                    {
                        break;
                    }
                }
            })
            ;
            
            // Binds a model that was assigned before start, so it is shown without waiting for a
            // change event.
            if (ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
            }
        }
        
        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
            this._summaryHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ColosseumRankingEventDetailDialog.EventOverview;
            this._closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            this._closeButton.Click.Subscribe(() =>
            {
                this.Close();
            })
            ;
        }
        
        private void SetBindingThis(ColosseumRankingEventDetailDialogModel value)
        {
            this._titleText.text = value.Outline.Name;
            this._descriptionText.text = value.Outline.Description;
            this._contentListView.DataContext = value.HelpButtonContentModels;
            // Each binding adds another click subscription, so it is kept in
            // DataContextDisposables with the other per-model disposables.
            this.DataContextDisposables.Add(this._contentListView.ItemClicked
            .Subscribe(x =>
            {
                // Direct cast: list items must be HelpDocumentHelpButtonContentModel, or the click
                // throws InvalidCastException.
                var item = (Belsavio.Common.Help.HelpDocumentHelpButtonContentModel)(x.EventArgs.Item);
                this.GetHelpDialogManager().ShowAsync(item.HelpId).FireAndForget();
            })
            );
        }
    }
}
