/*
 * Shows energy in a consumable-use dialog: a fixed Energy label and icon, plus a slider and text
 * bound to a HeroMarchInfoModel. At Start it applies the model's EnergyDegree and
 * EnergyDegreeText, applies them again whenever the data context changes, and updates each widget
 * when its own property changes; other model properties are ignored.
 */
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages.Consumable;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Views.Hero
{
    /// <summary>
    /// 使用アイテム詳細（エネルギー）コンテンツビュー
    /// </summary>
    [DataContextType(typeof(HeroMarchInfoModel))]
    public class ConsumableUseInfoEnergyContent : CommonView, IDataContextType, IAssetConsumer
    {
        #region UI

        [SerializeField]
        private Image _iconImage;

        [SerializeField]
        private Text _labelText;

        /// <summary>
        /// Takes EnergyDegree unchanged; the range comes from the slider's own setup.
        /// </summary>
        [SerializeField]
        private Slider _energySlider;

        [SerializeField]
        private Text _energySliderText;

        #endregion

        /// <summary>
        /// Reports the expected model type through the interface, matching the class attribute.
        /// </summary>
        Type IDataContextType.DataContextType => typeof(HeroMarchInfoModel);

        // ReSharper disable once ConvertToAutoProperty
        public HeroMarchInfoModel ViewModel => (HeroMarchInfoModel)DataContext;

        #region Unityメッセージ

        private void OnStart()
        {
            // Applies both energy values when a new model is assigned; with no model the widgets
            // keep their previous values.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetEnergyDegree(ViewModel?.EnergyDegree ?? 0f);
                SetEnergyDegreeText(ViewModel?.EnergyDegreeText);
            });

            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // Thumbnail, recovery time and availability changes fall through without
                    // touching this view.
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(HeroMarchInfoModel.HeroThumbnail):
                        case nameof(HeroMarchInfoModel.EnergyTotalRecoveryTime):
                            break;
                        case nameof(HeroMarchInfoModel.EnergyDegree):
                            SetEnergyDegree(ViewModel?.EnergyDegree ?? 0f);
                            break;
                        case nameof(HeroMarchInfoModel.EnergyDegreeText):
                            SetEnergyDegreeText(ViewModel?.EnergyDegreeText);
                            break;
                        case nameof(HeroMarchInfoModel.Availability):
                            break;
                    }
                });

            // Covers a model that was already assigned before the subscriptions above existed.
            if (ViewModel != null)
            {
                SetEnergyDegree(ViewModel?.EnergyDegree ?? 0f);
                SetEnergyDegreeText(ViewModel?.EnergyDegreeText);
            }
        }

        /// <summary>
        /// Start内で実行する処理
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();

            // The label and icon do not depend on the model, so they are set once at Start.
            var parameterCode = ParameterCode.Energy;
            _labelText.text = parameterCode.Format();

            // Starts loading the Energy icon asynchronously, using no icon variation.
            _iconImage.SetParameterCodeIconAsync(this.GetAssetManager(), parameterCode);
        }

        #endregion

        #region セッター

        private void SetEnergyDegree(float value)
        {
            _energySlider.value = value;
        }

        private void SetEnergyDegreeText(string value)
        {
            // Shows the model's prepared text as is, without formatting here.
            _energySliderText.text = value;
        }

        #endregion
    }
}
