/*
 * Renders a squad's hero, soldier count and troop composition from an OperationDetailDialogModel.
 * StartInternal fills the fixed labels and wires the close button. SetData checks the source type,
 * hands it to the base class, then draws each section once. Each section shows its data only when
 * the model's matching visibility flag is set and otherwise shows "???"; a watchtower notice
 * appears whenever any of the three flags is false. The property-change overrides only call the
 * base and return, so this class itself redraws only from SetData.
 */
using Belsavio.DataModels;
using WelneLio;
using System;
using System.ComponentModel;
using UnityEngine;
using UnityEngine.UI;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Common.Operation
{
    [DataContextType(typeof(OperationDetailDialogModel))]
    public class OperationDetailDialog : DialogBase, IDataContextType
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Text _heroHeaderText;
        [SerializeField]
        private GameObject _heroGroup;
        [SerializeField]
        private ContentControl _heroContent;
        [SerializeField]
        private Text _heroNameLabelText;
        [SerializeField]
        private Text _heroNameValueText;
        [SerializeField]
        private Text _heroLevelLabelText;
        [SerializeField]
        private Text _heroLevelValueText;
        [SerializeField]
        private Text _heroStatusText;

        [SerializeField]
        private Text _quantityHeaderText;
        [SerializeField]
        private Text _quantityText;

        [SerializeField]
        private Text _detailHeaderText;
        [SerializeField]
        private ListView _detailListView;
        [SerializeField]
        private Text _detailStatusText;

        [SerializeField]
        private Text _watchtowerNoticeText;

        [SerializeField]
        private CommonButton _closeButton;

        Type IDataContextType.DataContextType => typeof(OperationDetailDialogModel);

        /// <summary>
        /// Only fixed localized texts and the close wiring are set here; data-dependent content is
        /// filled later by SetData.
        /// </summary>
        protected override void StartInternal()
        {
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.SquadDetail;
            _heroHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Hero;
            _quantityHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.SoldierCount;
            _detailHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_OperationDetailDialog.TroopsComposition;
            _heroNameLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_OperationDetailDialog.HeroName;
            _heroLevelLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.Level;
            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;
            // The subscription is added to Disposables so its lifetime follows the dialog's
            // disposable set.
            Disposables.Add(_closeButton.Click.Subscribe(() => Close()));
        }

        private void OnDataInitialized(OperationDetailDialogModel data)
        {
            // The details flag is also passed as the level flag, so the hero's level is hidden
            // whenever the troop composition is hidden.
            SetValiant(data.Valiant, data.ValiantVisible, data.SoldierDetailsVisible);
            SetSoldierQuantity(data.SoldierQuantity, data.SoldierQuantityVisible);
            SetSoldierDetails(data.SoldierContentModels, data.SoldierDetailsVisible);

            // Example: hero and quantity visible but details hidden gives true, so the notice is
            // shown; all three visible hides it.
            var visibleNotice = !data.ValiantVisible || !data.SoldierQuantityVisible || !data.SoldierDetailsVisible;
            _watchtowerNoticeText.gameObject.SetActive(visibleNotice);
            if (visibleNotice)
            {
                _watchtowerNoticeText.text = I2.Loc.ScriptLocalization.TermDefinition_OperationDetailDialog.SomeOfTheDetailsAreUnknownDueToLackOfSufficientWatchTowerLevel;
            }
        }

        /// <summary>
        /// Three outcomes: hidden shows "???" with the group off; visible with no hero shows the
        /// localized None with the group off; visible with a hero turns the group on and fills
        /// name, thumbnail and level.
        /// </summary>
        private void SetValiant(Belsavio.Views.Hero.HeroThumbnailContentModel valiant, bool valiantVisible, bool levelVisible)
        {
            if (valiantVisible)
            {
                if (valiant != null) 
                {
                    _heroGroup.SetActive(true);
                    _heroNameValueText.text = valiant.Hero.Name;
                    _heroContent.DataContext = valiant;
                    // Clearing the status removes a None or "???" written by an earlier call.
                    _heroStatusText.text = string.Empty;
                    if (levelVisible)
                        _heroLevelValueText.text = valiant.Hero.Level.ToString();
                    else
                        _heroLevelValueText.text = "???";
                }
                else 
                {
                    _heroGroup.SetActive(false);
                    _heroStatusText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.None;
                }
            }
            else
            {
                _heroGroup.SetActive(false);
                _heroStatusText.text = "???";
            }
        }

        private void SetSoldierQuantity(long quantity, bool visible)
        {
            if (visible)
                _quantityText.text = quantity.ToSeparateString();
            else
                _quantityText.text = "???";
        }

        private void SetSoldierDetails(OperationDetailSoldierContentModel[] models, bool visible)
        {
            if (visible)
            {
                // The list receives the array even when it is null; a null array shows None, while
                // an empty array leaves the status blank.
                _detailListView.DataContext = models;
                _detailStatusText.text = models != null ? string.Empty : I2.Loc.ScriptLocalization.TermDefinition_Common.None;
            }
            else
            {
                // When hidden, the list's data context is left as it was and only the status text
                // changes.
                _detailStatusText.text = "???";
            }
        }

        public OperationDetailDialogModel ViewModel => (OperationDetailDialogModel)DataContext;

        protected override void SetData(object source)
        {
            // A null source leaves the dialog unchanged and does not reach base.SetData.
            if (source == null || this == null)
                return;

            var data = source as OperationDetailDialogModel;
            if (data == null)
            {
                // A source of the wrong type throws before base.SetData runs, so nothing is stored
                // or rendered for it.
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Common.Operation.OperationDetailDialogModel");
            }

            base.SetData(source);

            // Because data is typed as OperationDetailDialogModel, overload resolution picks the
            // private SetData below rather than calling this override again.
            SetData(data);
        }

        private void SetData(OperationDetailDialogModel data)
        {
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var vm = DataContext as OperationDetailDialogModel;
            if (vm == null)
                return;
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var vm = DataContext as OperationDetailDialogModel;
            if (vm == null)
                return;
        }
    }
}
