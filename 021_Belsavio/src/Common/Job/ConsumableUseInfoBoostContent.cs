/*
 * Shows one boost's status inside a consumable-use dialog: a name, a parameter icon, and either a
 * progress slider with its own remaining-time label or, for VIP activation, a separate
 * remaining-time text. The view reads a ConsumableUseInfoBoostContentModel from its data context.
 * At Start it pushes the current values into the widgets, pushes them all again whenever the data
 * context is replaced, and refreshes single widgets as the model raises property changes. The icon
 * and the slider/text visibility are set only when a whole model is applied, not on single
 * property changes. Dispose destroys the owning game object.
 */
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Pages.Consumable;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using System;
using System.Reactive.Linq;
using GeneratedCommon.Tasks;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Job
{
    /// <summary>
    /// 使用アイテム詳細（強化パーツ）コンテンツビュー
    /// </summary>
    [DataContextType(typeof(ConsumableUseInfoBoostContentModel))]
    public class ConsumableUseInfoBoostContent : CommonView, IDisposable, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer
    {
        #region UI

        /// <summary>
        /// Holds the model's DisplayName and is overwritten each time that property changes.
        /// </summary>
        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Image _boostIconImage;

        /// <summary>
        /// Takes RemainderProgress unchanged; it is hidden for VIP activation, where only the
        /// remainder text is shown.
        /// </summary>
        [SerializeField]
        private Slider _progressSlider;

        /// <summary>
        /// Plain formatted remaining time next to the slider; it is emptied when no time is known.
        /// </summary>
        [SerializeField]
        private Text _progressRemainderText;

        /// <summary>
        /// Remaining time placed inside the RemainderFormat localized string; visible only for VIP
        /// activation.
        /// </summary>
        [SerializeField]
        private Text _remainderText;

        #endregion

        public ConsumableUseInfoBoostContent() : base() { }

        /// <summary>
        /// Reports the expected model type through the interface, matching the DataContextType
        /// attribute on the class.
        /// </summary>
        Type IDataContextType.DataContextType => typeof(ConsumableUseInfoBoostContentModel);

        // ReSharper disable once ConvertToAutoProperty
        public ConsumableUseInfoBoostContentModel ViewModel => (ConsumableUseInfoBoostContentModel)DataContext;

        #region Unityメッセージ

        private void OnStart()
        {
            // Applies every value when a new model is assigned, including the icon and visibility
            // that the property handler below never updates.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetRemainderTime(ViewModel?.RemainderTime);
                SetRemainderProgress(ViewModel?.RemainderProgress ?? 0f);
                SetDisplayName(ViewModel?.DisplayName);
            });

            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // BoostParameter and ConsumableType changes fall through without touching the
                    // UI; the icon and visibility follow them only when SetBindingThis runs again
                    // on a data-context change.
                    switch (value.EventArgs.PropertyName)
                    {
                        case nameof(ConsumableUseInfoBoostContentModel.RemainderTime):
                            SetRemainderTime(ViewModel?.RemainderTime);
                            break;
                        case nameof(ConsumableUseInfoBoostContentModel.RemainderProgress):
                            SetRemainderProgress(ViewModel?.RemainderProgress ?? 0f);
                            break;
                        case nameof(ConsumableUseInfoBoostContentModel.DisplayName):
                            SetDisplayName(ViewModel?.DisplayName);
                            break;
                        case nameof(ConsumableUseInfoBoostContentModel.BoostParameter):
                        case nameof(ConsumableUseInfoBoostContentModel.ConsumableType):
                            break;
                    }
                });

            // Covers a model that was already assigned before the subscriptions above existed.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetRemainderTime(ViewModel?.RemainderTime);
                SetRemainderProgress(ViewModel?.RemainderProgress ?? 0f);
                SetDisplayName(ViewModel?.DisplayName);
            }
        }

        /// <summary>
        /// Start内で実行する処理
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            // OnStart runs after the base Start logic, so the subscriptions are made once per view
            // start.
            this.OnStart();
        }

        #endregion

        #region セッター

        private void SetBindingThis(ConsumableUseInfoBoostContentModel value)
        {
            SetBoostParameter(value.BoostParameter, value.ConsumableType);
        }

        private void SetRemainderTime(TimeSpan? value)
        {
            // Null means no remaining time is known, as in the model's no-boost state; both labels
            // are blanked instead of keeping a stale time.
            if (value != null)
            {
                _progressRemainderText.text = value.Value.Format();
                // The same formatted time is used twice: alone for the slider label and inserted
                // into RemainderFormat's placeholder for the VIP text.
                _remainderText.text = string.Format(ScriptLocalization.TermDefinition.RemainderFormat, value.Value.Format());
            }
            else
            {
                _progressRemainderText.text = string.Empty;
                _remainderText.text = string.Empty;
            }
        }

        private void SetRemainderProgress(float value)
        {
            // The slider's range comes from its own setup; the value is passed through unchanged.
            _progressSlider.value = value;
        }

        private void SetDisplayName(string value)
        {
            _nameText.text = value;
        }

        private void SetBoostParameter(ParameterCode value, ConsumableType consumableType)
        {
            // ブーストの場合は
            // アイコンの場合をブーストで設定する
            var iconVariation = ParameterIcon.GetBoostIconVariation(consumableType);

            // The icon load is started and not awaited; the variation chosen from consumableType
            // lets the same parameter code show different art.
            _boostIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), value, iconVariation)
                .FireAndForget();

            // Example: ActivateVip hides the slider and shows the remainder text; any other code
            // shows the slider and hides that text.
            var isVip = value == ParameterCode.ActivateVip;
            _progressSlider.gameObject.SetActive(!isVip);
            _remainderText.gameObject.SetActive(isVip);
        }

        #endregion

        public void Dispose()
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so
            // Destroy is skipped once the object is gone.
            if (this != null)
            {
                Destroy(gameObject);
            }
        }
    }
}
