/*
 * Shows the dialog for changing another member's alliance rank. SetData checks the type of the
 * data context and passes it to OnDataInitialized, which stores the chosen member, fills in the
 * texts and icon, and builds the list of ranks with the member's current rank selected. When OK is
 * pressed, the chosen rank is compared with the member's current rank: a different rank is sent
 * through the view model and closes the dialog only if that succeeds, the same rank simply closes
 * it, and no selection does nothing. Cancel always closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceRankPromotionDialogModel))]
    public class AllianceRankPromotionDialog : DialogBase, IComposite, WelneLio.IDataContextType, Belsavio.ResourceModel.IAssetConsumer
    {
        public AllianceRankPromotionDialog()
        {
        }
        System.Type WelneLio.IDataContextType.DataContextType => typeof (AllianceRankPromotionDialogModel);
        /// <summary>
        /// The button order is set in the serialized list: index 0 is Cancel and index 1 is OK, so
        /// the list needs at least two entries.
        /// </summary>
        private CommonButton CancelButton => _buttons[0];
        private CommonButton OkButton => _buttons[1];
        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            this._titleText.text = I2.Loc.ScriptLocalization.TermDefinition.TitleForChangeRank;
            this._noteText.text = I2.Loc.ScriptLocalization.TermDefinition.ChangeOnlyRankBelowOneself;
            this._typeLabelText.text = I2.Loc.ScriptLocalization.TermDefinition.CurrentRank;
            this.CancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition.Cancel;
            this.OkButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Decision;
            this.CancelButton.Sound = Belsavio.SoundEffectNames.Cancel;
            this.CancelButton.Click.Subscribe (_ => this.Close ());
            this.OkButton.Sound = Belsavio.SoundEffectNames.Ok;
            this.OkButton.Click.Subscribe (_ =>
            {
                // A null selection leaves the dialog open and does nothing.
                var content = (AllianceRankPromotionContentModel)_rankListView.SelectedItem;
                if (content != null)
                {
                    // _selectedUser is set by OnDataInitialized, so this handler depends on data
                    // having been set before OK is pressed.
                    if (content.Rank != this._selectedUser.AllianceMembership.Rank)
                    {
                        // The task is not awaited; the dialog stays open until the request
                        // succeeds.
                        this.PromoteRankAsync(content.Rank).FireAndForget();
                    }
                    else
                    {
                        this.Close();
                    }
                }
            });
        }
        private void OnDataInitialized(AllianceRankPromotionDialogModel data)
        {
            this._selectedUser = data.SelectedUser;
            this._descriptionText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition.RankChangingFormat,this._selectedUser.Name);
            int currentRank = this._selectedUser.AllianceMembership.Rank;
            this._typeIconImage.SetAllianceRankIconAsync(this.GetAssetManager(), currentRank);
            var selfRank = data.Player.AllianceMembership.Rank;
            // Ranks 1 to 4 are listed from 4 down to 1. The second argument is true only for ranks
            // strictly below the player's own; with selfRank 3, ranks 2 and 1 get true, and 4 and
            // 3 get false.
            var rankModels = Enumerable.Range(1, 4).Select((rank) => new AllianceRankPromotionContentModel(rank, selfRank > rank)).Reverse().ToArray();
            var collection = new SelectableCollection<AllianceRankPromotionContentModel>(rankModels, true);
            // Preselects the member's current rank; First throws if that rank is outside 1 to 4.
            collection.SelectedIndex = collection.IndexOf(rankModels.First(x => x.Rank == currentRank));
            this._rankListView.DataContext = collection;
        }
        private Task PromoteRankAsync(int selectedRank)
        {
            int oldRank = this._selectedUser.AllianceMembership.Rank;
            // Close runs only when the view model's request succeeds; a failure leaves the dialog
            // open.
            return this.ViewModel.PromoteRankAsync(selectedRank).OnSuccessWithTask(() =>
            {
                this.Close();
                return Task.FromResult(true);
            });
        }
        /// <summary>
        /// A direct cast, so it throws if the DataContext is of some other type.
        /// </summary>
        public AllianceRankPromotionDialogModel ViewModel => (AllianceRankPromotionDialogModel) this.DataContext;
        protected override void SetData(object source)
        {
            // A null source is ignored and leaves the dialog's current data unchanged.
            if (source == null || this == null)
            {
                return;
            }
            var viewModel = source as AllianceRankPromotionDialogModel;
            if (viewModel == null)
            {
                // A non-null source of the wrong type fails loudly instead of leaving the dialog
                // half set up.
                throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.Pages.Alliance.AllianceRankPromotionDialogModel");
            }
            // The base class stores the source before the typed overload fills in the view.
            base.SetData(source);
            this.SetData(viewModel);
        }
        private void SetData(AllianceRankPromotionDialogModel data)
        {
            this.OnDataInitialized(data);
        }
        [UnityEngine.SerializeField]
        private Text _titleText;
        [UnityEngine.SerializeField]
        private Text _descriptionText;
        [UnityEngine.SerializeField]
        private Text _noteText;
        [UnityEngine.SerializeField]
        private Text _typeLabelText;
        [UnityEngine.SerializeField]
        private Image _typeIconImage;
        [UnityEngine.SerializeField]
        private ListView _rankListView;
        [UnityEngine.SerializeField]
        private List<CommonButton> _buttons;
        /// <summary>
        /// Set only in OnDataInitialized and read by the OK handler and PromoteRankAsync.
        /// </summary>
        private IUser _selectedUser;
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var m_ = this.DataContext as AllianceRankPromotionDialogModel;
            if (m_ == null)
            {
                return;
            }
        }
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var m_ = this.DataContext as AllianceRankPromotionDialogModel;
            if (m_ == null)
            {
                return;
            }
        }
    }
}
