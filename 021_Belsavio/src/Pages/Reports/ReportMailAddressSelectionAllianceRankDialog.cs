/*
 * A dialog that lists rank rows and returns the ranks the user picked. Rows come from the model's
 * ContentModels array, and that array is replaced whenever the model raises ContentModels.
 * Clicking a row passes it to the model's ToggleRank. Select closes the dialog with a result
 * holding the Rank of each entry in SelectedRanks, and Cancel closes it with null. The button
 * handlers are bound per data context and act on the model that was bound when they were added.
 */
namespace Belsavio.Pages.Reports
{
    using System;
    using System.Linq;
    using WelneLio;
    using WelneLio.UI.Controls;
    using WelneLio.UI.Controls.BindingTarget;
    using TaskNavigation.Navigatables.Dialogs;
    using UnityEngine.UI;

    [DataContextType(typeof(ReportMailAddressSelectionAllianceRankDialogModel))]
    public class ReportMailAddressSelectionAllianceRankDialog : ResultDialogBase<ReportMailAddressSelectionAllianceRankDialogResult>, IDataContextType
    {
        [UnityEngine.SerializeField]
        private Text _titleText;

        [UnityEngine.SerializeField]
        private ListView _contentListView;

        [UnityEngine.SerializeField]
        private CommonButton _selectButton;

        [UnityEngine.SerializeField]
        private CommonButton _closeButton;

        Type IDataContextType.DataContextType { get { return typeof(ReportMailAddressSelectionAllianceRankDialogModel); } }

        public ReportMailAddressSelectionAllianceRankDialogModel ViewModel
        {
            get { return (ReportMailAddressSelectionAllianceRankDialogModel)this.DataContext; }
        }

        private void OnStart()
        {
            // When the new context is null, this returns early and the previous list and handlers
            // are left as they were.
            this.DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null)
                {
                    return;
                }

                this.SetBindingThis(this.ViewModel);
                this.SetContentModels(this.ViewModel == null ? null : this.ViewModel.ContentModels);
            });

            // Only ContentModels notifications are handled here; they replace the whole list.
            this.SourcePropertyChangedEvent.Subscribe((EventPattern<System.ComponentModel.PropertyChangedEventArgs> value) =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "ContentModels":
                        this.SetContentModels(this.ViewModel == null ? null : this.ViewModel.ContentModels);
                        break;

                    default:
                        break;
                }
            });

            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
                this.SetContentModels(this.ViewModel == null ? null : this.ViewModel.ContentModels);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            this.OnStart();

            // Title and button labels come from localization once, at start, and do not depend on
            // the data context.
            this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ReportMailAddressSelectionAllianceRankDialog.SelectRank;
            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel;
            _selectButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Select;
            _closeButton.Sound = SoundEffectNames.Cancel;
            _selectButton.Sound = SoundEffectNames.Ok;
        }

        private void SetBindingThis(ReportMailAddressSelectionAllianceRankDialogModel value)
        {
            // These subscriptions go into DataContextDisposables and each captures value, so every
            // handler works on the model passed in at binding time.
            this.DataContextDisposables.Add(_contentListView.ItemClicked.Subscribe<ReportMailAddressSelectionAllianceRankContentModel>(item =>
            {
                // The clicked row model is handed to the dialog model; this view does not change
                // the row's IsSelected itself.
                value.ToggleRank(item);
            }));

            this.DataContextDisposables.Add(_selectButton.Click.Subscribe(_ =>
            {
                // The result is built from the Rank of each SelectedRanks entry.
                this.Close(new ReportMailAddressSelectionAllianceRankDialogResult(value.SelectedRanks.Select(x => x.Rank)));
            }));

            this.DataContextDisposables.Add(_closeButton.Click.Subscribe(_ =>
            {
                // Cancel closes with a null result, which is distinct from a result that holds no
                // ranks.
                this.Close(null);
            }));
        }

        private void SetContentModels(ReportMailAddressSelectionAllianceRankContentModel[] value)
        {
            // The whole array becomes the list's data context; ItemClicked is subscribed with this
            // same element type.
            _contentListView.DataContext = value;
        }
    }
}
