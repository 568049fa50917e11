/*
 * Displays one boost: its name and icon from the master record, the remaining time as text, the
 * remaining progress on a slider, and a use button. The view follows BoostContentModel through
 * data-context and property-change subscriptions set up in OnStart. It also applies the current
 * model immediately if one exists at start. Pressing the button opens the consumable dialog for
 * the boost's parameter code without waiting for it.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using UnityEngine;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using UnityEngine.UI;

namespace Belsavio.Pages.Boost
{
    [DataContextType(typeof(BoostContentModel))]
    public class BoostContent : CommonView, WelneLio.UI.Controls.IComposite, Belsavio.Controls.ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, Belsavio.Controls.IConsumableDialogUser, IDialogUser, global::IGoldConsumptionDialogUser
    {
        [SerializeField] private Image _thumbnailImage = default;
        [SerializeField] private Text _nameText = default;
        [SerializeField] private Text _timeText = default;
        [SerializeField] private Slider _timeSlider = default;
        [SerializeField] private CommonButton _useButton = default;

        Type IDataContextType.DataContextType => typeof(BoostContentModel);
        public BoostContentModel ViewModel => DataContext as BoostContentModel;

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) { return; }

                SetBindingThis(ViewModel);
                SetRemainderTime(ViewModel?.RemainderTime);
                SetRemainderProgress(ViewModel?.RemainderProgress);
                SetMaster(ViewModel?.Master);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.RemainderTime):
                        SetRemainderTime(ViewModel?.RemainderTime);
                        break;
                    case nameof(ViewModel.RemainderProgress):
                        SetRemainderProgress(ViewModel?.RemainderProgress);
                        break;
                    case nameof(ViewModel.Master):
                        SetMaster(ViewModel?.Master);
                        break;
                    case "Job":
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetRemainderTime(ViewModel?.RemainderTime);
                SetRemainderProgress(ViewModel?.RemainderProgress);
                SetMaster(ViewModel?.Master);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        /// <summary>
        /// Each call adds a click subscription to DataContextDisposables that captures the model
        /// passed in, so a click opens the dialog for that model. The button is also named after
        /// the parameter code, e.g. a Value of 5 gives BoostContent5.
        /// </summary>
        private void SetBindingThis(BoostContentModel value)
        {
            DataContextDisposables.Add(_useButton.Click
                .Subscribe(_ => ShowDialogAsync(value).FireAndForget()));

            _useButton.Name = "BoostContent"+value.Master.ParameterCode.Value;
        }


        /// <summary>
        /// A null time, which the model sets when no boost item exists, shows an empty string.
        /// </summary>
        private void SetRemainderTime(TimeSpan? value)
        {
            _timeText.text = value?.Format() ?? string.Empty;
        }
        /// <summary>
        /// Null progress puts the slider at 0.
        /// </summary>
        private void SetRemainderProgress(float? value)
        {
            _timeSlider.value = value ?? 0;
        }
        /// <summary>
        /// The master must be non-null; the icon load is started and not awaited.
        /// </summary>
        private void SetMaster(BoostMaster value)
        {
            _nameText.text =value.Name;
            _thumbnailImage.SetBoostCategoryIconAsync(this.GetAssetManager(), value.ParameterCode).FireAndForget();
        }

        /// <summary>
        /// The returned task is discarded by the click handler through FireAndForget.
        /// </summary>
        private Task ShowDialogAsync(BoostContentModel data)
        {
            return this.GetConsumableDialogManager().ShowBoostAsync(data.Master.ParameterCode, CancelOnDestroy, true);
        }
    }
}
