/*
 * Shows one running job as a row with its name, remaining time, a progress slider, a job icon and
 * a cancel button, all fed from a JobContentModel. SetData(object) checks the source type, then
 * the typed SetData pushes each bound value through its property setter and wires the cancel
 * button and the shortening buttons. After that, SourcePropertyChanged re-pushes single values by
 * property name. The reverse-progress flag must be set before Progress is first assigned, which is
 * why OnDataInitializing runs first.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using LibMrs;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models;
using WelneLio;
using WelneLio.Inventories;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;
using WelneLio.ComponentModel;
using GeneratedCommon.Tasks;
using I2.Loc;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.ResourceModel;
using UniRx;
using UI = WelneLio.UI.Controls;
    
namespace Belsavio.Common.Job
{
    [DataContextType(typeof(Belsavio.Models.JobContentModel))]
    public class JobContent : global::WelneLio.UI.Controls.CommonView, global::System.IDisposable, global::WelneLio.UI.Controls.IComposite, global::Belsavio.Controls.ICommonSuppressibleDialogUser, global::WelneLio.IDataContextType, global::Belsavio.ResourceModel.IAssetConsumer, global::Belsavio.ResourceModel.IAudioConsumer, global::Belsavio.Controls.IConsumableDialogUser, global::Belsavio.Dialog.IDialogUser, global::IGoldConsumptionDialogUser
    {
        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _remainingText;

        [SerializeField]
        private Image _jobIconImage;

        [SerializeField]
        private Slider _progressSlider;

        [SerializeField]
        private CommonButton _cancelButton;

        [SerializeField]
        private JobShorteningButtons _shorteningButtons;

        /// <summary>
        /// Set for each data context; when true the slider shows the complement of the progress
        /// value.
        /// </summary>
        private bool _isProgressReversed = false;
    
        Type IDataContextType.DataContextType { get { return typeof (global::Belsavio.Models.JobContentModel); } }

        private void OnDataInitializing(Belsavio.Models.JobContentModel data)
        {
            // Only EmptyLandProgress jobs are reversed, and any other type clears the flag, so a
            // reused row does not keep the previous job's direction.
            _isProgressReversed = data.Type == JobType.EmptyLandProgress;
        }

        [global::WelneLio.BindingProperty("RemainderTime")]
        public int RemainderTime
        {
            set
            {
                // The value is in whole seconds and is converted to a TimeSpan before formatting.
                _remainingText.text = TimeSpan.FromSeconds(value).Format();
            }
        }

        [global::WelneLio.BindingProperty("Progress")]
        public float Progress
        {
            set
            {
                // With the flag set, progress 0.25 is shown as 0.75, so the bar shrinks as the job
                // advances instead of growing.
                _progressSlider.value = _isProgressReversed ? 1.0f - value : value;
            }
        }

        [global::WelneLio.BindingProperty("Job")]
        public global::Belsavio.DataModels.Job Type
        {
            set
            {
                _jobIconImage.SetJobIconAsync(AssetConsumerExtensions.GetAssetManager(this), value);
            }
        }

        [global::WelneLio.BindingProperty("CanCancel")]
        public global::System.Boolean CanCancel
        {
            set
            {
                _cancelButton.gameObject.SetActive(value);
            }
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            // Progress arrives as a fraction, so the slider's maximum is fixed at 1 to match.
            _progressSlider.maxValue = 1;
            _cancelButton.Sound = SoundEffectNames.Cancel;
        }

        private void OnDataInitialized(Belsavio.Models.JobContentModel data)
        {
            // The click subscription is kept in DataContextDisposables rather than dropped, and
            // each click starts the cancel dialog without awaiting it.
            DataContextDisposables.Add(_cancelButton.Click.Subscribe(_ =>
            {
                ShowCancelDialogAsync(data).FireAndForget();
            }
            ));
            // The shortening buttons bind to the same model as this row.
            _shorteningButtons.DataContext = data;
            // The name is written only here; a later "Job" notification in SourcePropertyChanged
            // refreshes the icon but not this text.
            _nameText.text = data.Job.Format();
        }

        private Task ShowCancelDialogAsync(global::Belsavio.Models.JobContentModel data)
        {
            // Passes the row's job and no cancellation token to the dialog manager.
            return this.GetConsumableDialogManager().ShowJobCancelAsync(data.Job, default(CancellationToken));
        }

        public void Dispose()
        {
            // Unity's overloaded null check is true once the object is destroyed, so a repeated
            // Dispose does not destroy it again.
            if (this != null)
            {
                Destroy(gameObject);
            }
        }

        public global::Belsavio.Models.JobContentModel ViewModel
        {
            get
            {
                return (global::Belsavio.Models.JobContentModel)DataContext;
            }
        }

        protected override void SetData(object source)
        {
            // A null source or an already destroyed view is ignored silently, while a non-null
            // source of the wrong type throws.
            if (source == null || this == null)
            {
                return;
            }

            global::Belsavio.Models.JobContentModel castedSource = source as global::Belsavio.Models.JobContentModel;

            if (castedSource == null)
            {
                throw new global::System.InvalidCastException(source.GetType() + " can't cast " + "Belsavio.Models.JobContentModel");
            }

            // The base class receives the source first, and then the typed overload fills the
            // controls.
            base.SetData(source);
            SetData(castedSource);
        }

        private void SetData(global::Belsavio.Models.JobContentModel data)
        {
            // Must come before the Progress assignment below so the slider uses this job's
            // direction.
            OnDataInitializing(data);
            RemainderTime = data.RemainderTime;
            Progress = data.Progress;
            Type = data.Job;
            CanCancel = data.CanCancel;

            OnDataInitialized(data);
        }

        /// <summary>
        /// Nothing in this view is written back to the model, so beyond the base call this override
        /// only resolves the data context.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            global::Belsavio.Models.JobContentModel data = DataContext as global::Belsavio.Models.JobContentModel;

            if (data == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            global::Belsavio.Models.JobContentModel data = DataContext as global::Belsavio.Models.JobContentModel;

            if (data == null)
            {
                return;
            }

            // Each matched name re-reads only that value from the model; other names, such as
            // DetailVisible, are ignored here.
            if (e.PropertyName == "RemainderTime")
            {
                RemainderTime = data.RemainderTime;
            }

            if (e.PropertyName == "Progress")
            {
                Progress = data.Progress;
            }

            if (e.PropertyName == "Job")
            {
                Type = data.Job;
            }

            if (e.PropertyName == "CanCancel")
            {
                CanCancel = data.CanCancel;
            }
        }
    }
}
