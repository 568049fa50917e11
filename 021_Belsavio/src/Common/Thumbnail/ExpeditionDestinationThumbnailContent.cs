/*
 * Shows an expedition destination as a thumbnail with its icon, name and a background that marks
 * whether its expedition ability is completed. Start wires data context and source property
 * changes to the two setters and then applies any model already present.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UnityEngine;
using UnityEngine.UI;


namespace Belsavio.Common.Thumbnail
{
    [DataContextType(typeof(ExpeditionDestinationThumbnailContentModel))]
    public class ExpeditionDestinationThumbnailContent : ThumbnailBase, IDataContextType
    {
        [SerializeField]
        Image _backgroundImage;
        /// <summary>
        /// Needs at least two entries: index 0 for not completed, index 1 for completed.
        /// </summary>
        [SerializeField]
        Sprite[] _backgroundSprites;

        [SerializeField]
        Pages.Expedition.ExpeditionDestinationIconContent _iconContent;
        [SerializeField]
        Text _nameText;

        Type IDataContextType.DataContextType { get { return typeof(ExpeditionDestinationThumbnailContentModel); } }

        public ExpeditionDestinationThumbnailContentModel ViewModel { get { return (ExpeditionDestinationThumbnailContentModel)DataContext; } }

        void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    // A cleared data context leaves the last icon, name and background shown.
                    if (ViewModel == null)
                    {
                        return;
                    }

                    SetMaster(ViewModel?.Master);
                    SetIsExpeditionAbilityCompleted(ViewModel?.IsExpeditionAbilityCompleted ?? false);
                });

            // Only Master and IsExpeditionAbilityCompleted change the view; the other listed names
            // are matched and ignored.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case @"Master":
                        SetMaster(ViewModel?.Master);
                        break;
                    case @"IsExpeditionAbilityCompleted":
                        SetIsExpeditionAbilityCompleted(ViewModel?.IsExpeditionAbilityCompleted ?? false);
                        break;
                    case @"DisplayMode":
                        break;
                    case @"Quantity":
                        break;
                    case @"ColorTransition":
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetMaster(ViewModel?.Master);
                SetIsExpeditionAbilityCompleted(ViewModel?.IsExpeditionAbilityCompleted ?? false);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        /// <summary>
        /// Needs a non-null master, since its Name is read after the icon model is replaced.
        /// </summary>
        private void SetMaster(DataModels.ExpeditionDestinationMaster value)
        {
            _iconContent.DataContext = new Pages.Expedition.ExpeditionDestinationIconContentModel(value);
            _nameText.text = value.Name;
        }
        private void SetIsExpeditionAbilityCompleted(bool value)
        {
            // For example, true selects _backgroundSprites[1]; false, or a missing model that the
            // callers map to false, selects _backgroundSprites[0].
            _backgroundImage.sprite = value ? _backgroundSprites[1] : _backgroundSprites[0];
        }
    }
}
