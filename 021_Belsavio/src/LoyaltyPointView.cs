/*
 * Displays a loyalty-point count with a loyalty icon and a fixed localized label. On start it
 * subscribes to data-context changes and also applies any context already present, so the value
 * shows whether the model arrives before or after start. The icon load starts only if an asset
 * manager is found.
 */
using System;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    [DataContextType(typeof(LoyaltyPointViewModel))]
    public class LoyaltyPointView : CommonView, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private Image _iconImage;
        [SerializeField]
        private Text _labelText;
        [SerializeField]
        private Text _valueText;

        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(LoyaltyPointViewModel);
            }
        }

        public LoyaltyPointViewModel ViewModel
        {
            get
            {
                return (LoyaltyPointViewModel)DataContext;
            }
        }

        private void OnStart()
        {
            // data context bind.
            DataContextChanged.Subscribe(dc =>
            {
                // A cleared context leaves the last shown value on screen.
                if (ViewModel == null) return;
                SetLoyaltyPoint(ViewModel == null ? 0 : ViewModel.LoyaltyPoint);
            });

            if (ViewModel != null)
            {
                SetLoyaltyPoint(ViewModel == null ? 0 : ViewModel.LoyaltyPoint);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            var assetManager = this.GetAssetManager();
            if (assetManager != null)
            {
                // The icon call's result is not awaited here, so the label is set without waiting
                // for the icon.
                _iconImage.SetParameterCodeIconAsync(assetManager, ParameterCode.Loyalty);
            }
            _labelText.text = I2.Loc.ScriptLocalization.TermDefinition_LoyaltyPointView.AlliancePoint;
        }

        private void SetLoyaltyPoint(long value)
        {
            _valueText.text = value.ToSeparateString();
        }
    }

    /// <summary>
    /// Holds the point count, which is set only by the constructor.
    /// </summary>
    public class LoyaltyPointViewModel
    {
        public LoyaltyPointViewModel(long value)
        {
            LoyaltyPoint = value;
        }

        public long LoyaltyPoint
        {
            get;
            private set;
        }
    }
}
