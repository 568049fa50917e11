using System;
using System.Collections.Generic;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;

using Belsavio.DataModels;
using Belsavio.Views;
using Belsavio.Pages;
using Belsavio.ResourceModel;
using Belsavio.Dialog;

using Material = Belsavio.DataModels.Material;

namespace Belsavio.Common.Thumbnail
{

    /// <summary>
    /// Widget that displays a Thumbnail of RewardPlan specified as value.
    /// </summary>
    [DataContextType(typeof(RewardPlan))]
    public partial class RewardThumbnailContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        /// <summary>
        /// Child control.
        /// </summary>
        [SerializeField] private ContentControl _contentControl;
        [SerializeField] private Tooltip _tooltip;

        /// <inheritdoc cref="IDataContextType"/>
        Type IDataContextType.DataContextType { get { return typeof(RewardPlan); } }

        /// <summary>
        /// Looked up on each access because the child thumbnail under the content control changes
        /// with the bound reward; null when no thumbnail child exists yet.
        /// </summary>
        private GameObject ThumbnailObject
        {
            get
            {
                var thumbnail = _contentControl.GetComponentInChildren<ThumbnailBase>();
                return thumbnail != null ? thumbnail.gameObject : null;
            }
        }

        /// <summary>
        /// The content control subscription lives for the widget's lifetime in Disposables, not per
        /// data context.
        /// </summary>
        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            Disposables.Add(Subscribe(_contentControl, this));
        }

        #region Dialog display

        /// <summary>
        /// Displays the Dialog if the widget is Click event.
        /// </summary>
        /// <param name="title">Dialog title.</param>
        /// <param name="description">Dialog description.</param>
        /// <param name="abilities">Ability list to display.</param>
        /// <param name="itemDescription">Item description as footnote.</param>
        private void ShowDialogIfClick(string title, string description, IEnumerable<AbilityDisplay> abilities, string itemDescription)
        {
            // The dialog model is built lazily inside the click, so its text reflects the values
            // captured here only when tapped.
            ShowDialogIfClick(() => new AbilityListDialogModel(title, description, abilities, itemDescription));
        }

        /// <summary>
        /// Displays the Dialog if the widget Click event.
        /// </summary>
        /// <param name="name">Display name</param>
        /// <param name="master">Lottery reward details.</param>
        private void ShowDialogIfClick(string name, LotteryRewardDisplayMaster master)
        {
            ShowDialogIfClick(() => new LotteryRewardDialogModel(name, master));
        }

        /// <summary>
        /// Displays the Dialog if the widget Click event.
        /// </summary>
        /// <param name="master">Troops skins.</param>
        private void ShowDialogIfClick(TroopsSkinMaster master)
        {
            ShowDialogIfClick(() => new TroopsSkinDetailDialogModel(master));
        }

        /// <summary>
        /// Displays the Dialog if the widget Click event.
        /// </summary>
        /// <param name="name">Display name</param>
        /// <param name="material">Material</param>
        private void ShowDialogIfClick(string name, Material material)
        {
            // The factory is fetched from the data bag at click time, so it must be registered by
            // then; name is not used.
            ShowDialogIfClick(() => this.GetDataBagValue<DialogModelFactory>().CreateMaterialDetail(material));
        }

        /// <summary>
        /// Displays the Dialog if the widget Click event.
        /// </summary>
        /// <param name="getDialogModel">Generates ViewModel for Dialog.</param>
        private void ShowDialogIfClick(Func<object> getDialogModel)
        {
            // Tied to DataContextDisposables, so each new reward plan drops the previous click
            // handler instead of stacking them.
            DataContextDisposables.Add(Click.Subscribe(() =>
            {
                // The sound is started without awaiting so the dialog opens immediately.
                this.Play(SoundEffectNames.OkSmall).FireAndForget();
                this.GetDialogGroup().ShowDialogAsync(getDialogModel()).FireAndForget();
            }));
        }

        #endregion

        /// <inheritdoc />
        public Belsavio.DataModels.RewardPlan ViewModel { get { return (Belsavio.DataModels.RewardPlan)DataContext; } }

        /// <inheritdoc/>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }
            var ensureData = source as Belsavio.DataModels.RewardPlan;
            if (ensureData == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast " + typeof(Belsavio.DataModels.RewardPlan));
            }

            // Base binding runs before OnDataInitialized so DataContext already holds the new plan
            // when click handlers are attached.
            base.SetData(source);
            SetData(ensureData);
        }

        /// <inheritdoc cref="SetData" />
        /// <param name="data">DataContext object.</param>
        private void SetData(Belsavio.DataModels.RewardPlan data)
        {
            OnDataInitialized(data);
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = DataContext as Belsavio.DataModels.RewardPlan;
            if (viewModel == null)
            {
                return;
            }
        }

        /// <inheritdoc />
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var viewModel = DataContext as Belsavio.DataModels.RewardPlan;
            if (viewModel == null)
            {
                return;
            }
        }

        /// <summary>
        /// Puts the thumbnail of the reward's kind under the content control. A material or a
        /// troops skin opens its detail when tapped; the other rewards show their tooltip, when
        /// the plan allows one.
        /// </summary>
        private void OnDataInitialized(RewardPlan data)
        {
            _contentControl.DataContext = CreateThumbnailModel(data);

            var material = data as RewardPlanMaterial;
            var troopsSkin = data as RewardPlanTroopsSkinUnlock;
            if (material != null)
                ShowDialogIfClick(material.Name, material.GetMaterial());
            else if (troopsSkin != null)
                ShowDialogIfClick(troopsSkin.TroopsSkinMaster);
            else if (data.ShowTooltip)
                DataContextDisposables.Add(Click.Subscribe(() =>
                {
                    this.Play(SoundEffectNames.OkSmall).FireAndForget();
                    // Shown over the parent canvas, anchored on the thumbnail (null when there is none).
                    _tooltip.Show(ThumbnailObject, data.GetTooltipText(), true);
                }));
        }

        private static ThumbnailContentModelBase CreateThumbnailModel(RewardPlan data)
        {
            var mode = data.QuantityDisplayMode;
            switch (data)
            {
                case RewardPlanConsumable x: return new ConsumableThumbnailContentModel(x.GetConsumable(), mode);
                case RewardPlanEquipment x: return new EquipmentThumbnailContentModel(x.GetEquipment(0), mode, x.Quantity);
                case RewardPlanMaterial x: return new MaterialThumbnailContentModel(x.GetMaterial(), mode);
                case RewardPlanEnhancer x: return new EnhancerThumbnailContentModel(x.GetEnhancer(), mode);
                case RewardPlanTreasureBox x: return new TreasureBoxThumbnailContentModel(x.GetTreasureBox(), mode);
                case RewardPlanResource x: return new ResourceThumbnailContentModel(x.GetResource(), mode);
                case RewardPlanAllianceGift x: return new AllianceGiftThumbnailContentModel(x.AllianceGiftMaster, x.Quantity);
                case RewardPlanUserIcon x: return new UserIconThumbnailContentModel(x.Icon.ImageId);
                case RewardPlanValiantUnlock x: return new HeroUnlockThumbnailContentModel(x.ValiantTemplateMaster);
                case RewardPlanValiantSkinUnlock x: return new HeroSkinUnlockThumbnailContentModel(x);
                case RewardPlanExp x: return new ExpThumbnailContentModel(x.Quantity);
                case RewardPlanFriendshipPoint x: return new FriendshipPointThumbnailContentModel((int)x.Quantity);
                default: return new RewardPlanTypeImageThumbnailContentModel(data.Discriminator, mode);
            }
        }
    }
}
