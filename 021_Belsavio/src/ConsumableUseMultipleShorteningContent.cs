/*
 * Shows, for using several shortening consumables on one job, the job's icon and name, the
 * remaining time after shortening, and two sliders for progress before and after. StartInternal
 * calls OnStart, which subscribes to data-context replacement and to the model's property-change
 * events, then draws the current model once so a context already present at Start is shown. Each
 * property-change event is routed by property name to one setter that writes one widget, so the
 * case strings must match the names the model raises.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using UniRx;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;

namespace Belsavio
{
    /// <summary>
    /// 消耗品の複数使用時の時間短縮表示
    /// </summary>
    [DataContextType(typeof(ConsumableUseMultipleShorteningContentModel))]
    public class ConsumableUseMultipleShorteningContent : CommonView, IComposite, IDataContextType, Belsavio.ResourceModel.IAssetConsumer
    {
        [SerializeField]
        private Image _jobIconImage = default;
        [SerializeField]
        private Slider _preProgressSlider = default;
        [SerializeField]
        private Slider _postProgressSlider = default;
        [SerializeField]
        private Text _progressText = default;
        [SerializeField]
        private Text _jobText = default;

        #region IDataContextType
        Type IDataContextType.DataContextType => typeof(ConsumableUseMultipleShorteningContentModel);
        #endregion

        #region ViewModel
        /// <summary>
        /// Hard cast of DataContext: null stays null, while a context of any other type throws
        /// InvalidCastException when this is read.
        /// </summary>
        public ConsumableUseMultipleShorteningContentModel ViewModel => ((ConsumableUseMultipleShorteningContentModel)DataContext);
        #endregion

        private void OnStart()
        {
            // A new context gets all four widgets redrawn, because none of the values already
            // shown belong to it.
            DataContextChanged
                .Subscribe((dc) =>
                {
                    if (ViewModel == null)
                    {
                        return;
                    }

                    SetJob(ViewModel?.Job);
                    SetReminderTime(ViewModel?.ReminderTime ?? default(double));
                    SetPreProgress(ViewModel?.PreProgress ?? default(float));
                    SetPostProgress(ViewModel?.PostProgress ?? default(float));
                });
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    // Count and Consumable are listed but draw nothing here; the model turns a
                    // count change into new ReminderTime and progress values, which arrive as
                    // their own events.
                    switch (value.EventArgs.PropertyName)
                    {
                        case "Job":
                            SetJob(ViewModel?.Job);
                            break;
                        case "Count":
                            break;
                        case "ReminderTime":
                            SetReminderTime(ViewModel?.ReminderTime ?? default(double));
                            break;
                        case "PreProgress":
                            SetPreProgress(ViewModel?.PreProgress ?? default(float));
                            break;
                        case "PostProgress":
                            SetPostProgress(ViewModel?.PostProgress ?? default(float));
                            break;
                        case "Consumable":
                            break;
                    }
                });
            // Draws a model that was already set before the subscriptions above were made, without
            // waiting for an event.
            if (ViewModel != null)
            {
                SetJob(ViewModel?.Job);
                SetReminderTime(ViewModel?.ReminderTime ?? default(double));
                SetPreProgress(ViewModel?.PreProgress ?? default(float));
                SetPostProgress(ViewModel?.PostProgress ?? default(float));
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();

        }

        private void SetJob(DataModels.Job value)
        {
            _jobIconImage.SetJobIconAsync(this.GetAssetManager(), value);
            _jobText.text = value.Format();
        }

        private void SetReminderTime(double value)
        {
            // Seconds become a TimeSpan before formatting, e.g. 1800 gives 30 minutes.
            _progressText.text = TimeSpan.FromSeconds(value).Format();
        }

        private void SetPreProgress(float value)
        {
            // Unity's Slider clamps the value into its min–max range, so progress outside it shows
            // as full or empty.
            _preProgressSlider.value = value;
        }

        private void SetPostProgress(float value)
        {


            _postProgressSlider.value = value;
        }
    }
}
