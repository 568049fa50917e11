/*
 * Binds an AbilityContentModel to an icon image and two text fields. Values are applied whenever
 * the DataContext changes, whenever the model reports a property change, and once at start if a
 * model is already present. Only Name, FormattedValue and Code are shown; the other property names
 * listed are matched and ignored. The subscriptions exist only after StartInternal has run
 * OnStart.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using WelneLio;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;
using WelneLio.Audio;
using GeneratedCommon.Data;

namespace Belsavio
{
    [DataContextType(typeof(AbilityContentModel))]
    public class ValiantStatusCoreAbilityContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private Image _iconImage;
        [SerializeField]
        private Text _labelText;
        [SerializeField]
        private Text _valueText;

        Type IDataContextType.DataContextType => typeof(AbilityContentModel);

        public AbilityContentModel ViewModel => DataContext as AbilityContentModel;

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // ViewModel is an as-cast, so a null context or one of another type counts as no
                // model and leaves the current icon and texts unchanged.
                if (ViewModel == null) return;
                SetName(ViewModel?.Name);
                SetFormattedValue(ViewModel?.FormattedValue);
                // A null Code falls back to the enum's default value, which still starts an icon
                // load.
                SetCode(ViewModel?.Code ?? default(DataModels.ParameterCode));
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.Name):
                        SetName(ViewModel?.Name);
                        break;
                    // These cases change nothing on screen.
                    case nameof(ViewModel.RawValue):
                        break;
                    case nameof(ViewModel.FormattedValue):
                        SetFormattedValue(ViewModel?.FormattedValue);
                        break;
                    case nameof(ViewModel.Code):
                        SetCode(ViewModel?.Code ?? default(DataModels.ParameterCode));
                        break;
                    case nameof(ViewModel.IconVariation):
                        break;
                    case nameof(ViewModel.IsNegative):
                        break;
                    case nameof(ViewModel.EvenIndexColor):
                        break;
                    case nameof(ViewModel.Index):
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetName(ViewModel?.Name);
                SetFormattedValue(ViewModel?.FormattedValue);
                SetCode(ViewModel?.Code ?? default(DataModels.ParameterCode));
            }
        }

        protected override void StartInternal()
        {
            OnStart();
        }


        // Begin AssetConsumer

        private void SetCode(DataModels.ParameterCode value)
        {
            // The icon loads asynchronously through the asset manager and is not awaited, so the
            // texts update before the image does.
            _iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value).FireAndForget();
        }


        private void SetName(String value)
        {
            _labelText.text = value;
        }


        private void SetFormattedValue(String value)
        {
            _valueText.text = value;
        }

    }
}
