/*
 * Renders one resource row of the information dialog. When the row starts, it loads icons for its
 * serialized resource type. It copies six text properties from
 * HeaderInformationResourceContentModel onto Unity Text controls. All six are copied on SetData,
 * then one at a time as the model raises change notifications. The decrement icon is loaded only
 * for Food, which matches the model filling decrement text only for Food. The bound properties are
 * write-only and only push values into controls.
 */
#nullable enable

using Assets.Scripts.Pages.Main.Header.HeaderResource;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using System;
using System.ComponentModel;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.Controls;

namespace Belsavio.Common.Header
{
    [DataContextType(typeof(HeaderInformationResourceContentModel))]
    public class HeaderInformationResourceContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        #region SerializeField
        [SerializeField]
        Image _capacityIconImage = null!;

        [SerializeField]
        Text _currentText = null!;

        [SerializeField]
        Text _capacityText = null!;

        [SerializeField]
        Image _incrementIconImage = null!;

        [SerializeField]
        Text _incrementText = null!;

        [SerializeField]
        Text _incrementLabelText = null!;

        [SerializeField]
        Image _decrementIconImage = null!;

        [SerializeField]
        Text _decrementText = null!;

        [SerializeField]
        Text _decrementLabelText = null!;

        /// <summary>
        /// The dialog reads this through ResourceType to build the row's model, so the inspector
        /// value decides what the row displays; Wood is the default.
        /// </summary>
        [SerializeField]
        ResourceType _resourceType = ResourceType.Wood;
        #endregion

        Type IDataContextType.DataContextType
        {
            get => typeof(HeaderInformationResourceContentModel);
        }

        public ResourceType ResourceType
        {
            get => _resourceType;
        }

        protected override void StartInternal()
        {
            // Icons depend only on the serialized type, not on the data context, so they are set
            // once at start and never refreshed.
            SetIcons();
        }

        void SetIcons()
        {
            var parameterCode = new ParameterCode(_resourceType);
            var assetManager = this.GetAssetManager();
            // The icon loads are started but not awaited, so the images appear whenever each load
            // finishes.
            _capacityIconImage.SetParameterCodeIconAsync(assetManager, parameterCode);
            _incrementIconImage.SetParameterCodeIconAsync(assetManager, parameterCode, ParameterIcon.IconVariation.Plus);
            // For non-Food types the decrement icon image is left as authored.
            if (_resourceType == ResourceType.Food)
            {
                _decrementIconImage.SetParameterCodeIconAsync(assetManager, parameterCode, ParameterIcon.IconVariation.Minus);
            }
        }

        void SetText(Text textControl, string? text)
        {
            // An unassigned or destroyed control is skipped instead of throwing; Unity's
            // overloaded == treats destroyed objects as null.
            if (textControl == null)
            {
                return;
            }

            textControl.text = text;
        }

        /// <summary>
        /// Write-only properties named for binding; each set goes straight to its Text control.
        /// </summary>
        [BindingProperty(nameof(CurrentText))]
        public string? CurrentText
        {
            set => SetText(_currentText, value);
        }

        [BindingProperty(nameof(CapacityText))]
        public string? CapacityText
        {
            set => SetText(_capacityText, value);
        }

        [BindingProperty(nameof(DecrementText))]
        public string? DecrementText
        {
            set => SetText(_decrementText, value);
        }

        [BindingProperty(nameof(IncrementText))]
        public string? IncrementText
        {
            set => SetText(_incrementText, value);
        }

        [BindingProperty(nameof(IncrementLabel))]
        public string? IncrementLabel
        {
            set => SetText(_incrementLabelText, value);
        }

        [BindingProperty(nameof(DecrementLabel))]
        public string? DecrementLabel
        {
            set => SetText(_decrementLabelText, value);
        }

        new public HeaderInformationResourceContentModel ViewModel
        {
            get => (HeaderInformationResourceContentModel)DataContext;
        }

        protected override void SetData(object? source)
        {
            // A null source is ignored, and so is a call on a component Unity has already
            // destroyed.
            if (source == null || this == null)
            {
                return;
            }

            if (!(source is HeaderInformationResourceContentModel data))
            {
                // Any other model type is rejected with an exception.
                throw new InvalidCastException($"{source.GetType()} can't cast Assets.Scripts.Pages.Main.Header.HeaderResource.HeaderInformationResourceContentModel");
            }

            base.SetData(source);
            SetData(data);
        }

        /// <summary>
        /// All six values are pushed at once because change notifications only carry later updates.
        /// A value still null at this point clears the control's text.
        /// </summary>
        void SetData(HeaderInformationResourceContentModel data)
        {
            CurrentText = data.CurrentText;
            CapacityText = data.CapacityText;
            DecrementText = data.DecrementText;
            IncrementText = data.IncrementText;
            IncrementLabel = data.IncrementLabel;
            DecrementLabel = data.DecrementLabel;
        }

        protected override void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            if (!(this.DataContext is HeaderInformationResourceContentModel viewModel))
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            if (!(this.DataContext is HeaderInformationResourceContentModel viewModel))
            {
                return;
            }

            // Each case copies only the property that changed; unknown names are ignored.
            switch (e.PropertyName!)
            {
                case nameof(viewModel.CurrentText):
                    CurrentText = viewModel.CurrentText;
                    break;
                case nameof(viewModel.CapacityText):
                    CapacityText = viewModel.CapacityText;
                    break;
                case nameof(viewModel.DecrementText):
                    DecrementText = viewModel.DecrementText;
                    break;
                case nameof(viewModel.IncrementText):
                    IncrementText = viewModel.IncrementText;
                    break;
                case nameof(viewModel.IncrementLabel):
                    IncrementLabel = viewModel.IncrementLabel;
                    break;
                case nameof(viewModel.DecrementLabel):
                    DecrementLabel = viewModel.DecrementLabel;
                    break;
                default:
                    break;
            }
        }
    }
}
