/*
 * Shows a job as a compact indicator with an expandable detail area holding the job name, an
 * alliance help count, long and short remaining times, and several icons and sliders that mirror
 * the same job. Values flow from a JobContentModel through the typed SetData and later through
 * SourcePropertyChanged by property name. DetailVisible also flows back to the model from
 * OnPropertyChanged, so it is two-way. The layout view model sets DetailVisible on every row when
 * its Expand changes, which swaps the detail group for the short time text here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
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
using Belsavio.ResourceModel;
using UniRx;
using UI = WelneLio.UI.Controls;
    
namespace Belsavio.Common.Job
{
    [DataContextType(typeof(Belsavio.Models.JobContentModel))]
    public class JobIndicatorContent : global::WelneLio.UI.Controls.CommonView, global::System.IDisposable, global::WelneLio.UI.Controls.IComposite, global::Belsavio.Controls.ICommonSuppressibleDialogUser, global::WelneLio.IDataContextType, global::Belsavio.ResourceModel.IAssetConsumer, global::Belsavio.ResourceModel.IAudioConsumer, global::Belsavio.Controls.IConsumableDialogUser, global::Belsavio.Dialog.IDialogUser, global::IGoldConsumptionDialogUser
    {
        [SerializeField]
        private GameObject _detailGroup;

        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _helpText;

        [SerializeField]
        private Text _timeText;

        [SerializeField]
        private Text _shortTimeText;

        /// <summary>
        /// Every image in this list gets the same job icon, and every slider in the list below gets
        /// the same value.
        /// </summary>
        [SerializeField]
        private List<Image> _jobTypeImages;

        [SerializeField]
        private List<Slider> _progressSliders;

        /// <summary>
        /// Needs at least two entries, because index 0 and index 1 are written on each data context
        /// change.
        /// </summary>
        [SerializeField]
        private List<Text> _labelTexts;

        [SerializeField]
        private JobShorteningButtons _shorteningButtons;

        /// <summary>
        /// Backing value for DetailVisible; OnPropertyChanged reads it back when pushing the state
        /// to the model.
        /// </summary>
        private bool _detailVisible;
    
        Type IDataContextType.DataContextType { get { return typeof (global::Belsavio.Models.JobContentModel); } }

        protected override void OnDataContextChanged()
        {
            // These labels are localized text that does not depend on the job, and they are
            // refreshed whenever a new data context arrives.
            base.OnDataContextChanged();
            _labelTexts[0].text = ScriptLocalization.TermDefinition_JobIndicatorContent.Free;
            _labelTexts[1].text = ScriptLocalization.TermDefinition_TermExtensions.JobShorteningAbilityRequestAllianceHelp;
        }

        [global::WelneLio.BindingProperty("Job")]
        public global::Belsavio.DataModels.Job Job
        {
            set
            {
                _nameText.text = value.Format();

                // A job without HelpInfo gets an empty help line, which clears any text left by a
                // previous job.
                var helpText = string.Empty;
                if (value.HelpInfo != null)
                {
                    // Fills the format with the current help count and its maximum, for example 3
                    // and 10.
                    helpText = string.Format(ScriptLocalization.TermDefinition_JobIndicatorContent.AllianceHelpFormat, value.HelpInfo.Count, value.HelpInfo.MaxCount);
                }
                _helpText.text = helpText;

                foreach (var image in _jobTypeImages)
                {
                    image.SetJobIconAsync(this.GetAssetManager(), value);
                }
            }
        }

        [global::WelneLio.BindingProperty("RemainderTime")]
        public int RemainderTime
        {
            set
            {
                // The seconds are converted once and shown in two formats: a full one in the
                // detail area and a short days-and-hours one that is visible while details are
                // hidden.
                var span = TimeSpan.FromSeconds(value);

                _timeText.text = span.Format();
                _shortTimeText.text = span.FormatShortTimeDaysAndHours();
            }
        }

        [global::WelneLio.BindingProperty("Progress")]
        public float Progress
        {
            set
            {
                foreach (var slider in _progressSliders)
                {
                    // Maps progress from 0..1 into JobSliderMinValue..1. With a minimum of 0.1,
                    // progress 0 shows 0.1 and progress 0.5 shows 0.55, so a job that has just
                    // started still shows some fill.
                    slider.value = value * (1f - ViewConstants.JobSliderMinValue) + ViewConstants.JobSliderMinValue;
                }
            }
        }

        [global::WelneLio.BindingProperty("DetailVisible")]
        public bool DetailVisible
        {
            get { return _detailVisible; }
            set
            {
                // The detail group and the short time text are mutually exclusive, so exactly one
                // of them is active.
                _detailVisible = value;
                _detailGroup.SetActive(value);
                _shortTimeText.gameObject.SetActive(!value);
            }
        }

        private void OnDataInitialized(Belsavio.Models.JobContentModel data)
        {
            // The shortening buttons bind to the same model as this indicator.
            _shorteningButtons.DataContext = data;
        }

        public void Dispose()
        {
            // Unity's null check on a destroyed object keeps Destroy from running a second time.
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
            // A null source or a destroyed view is ignored, and a source of the wrong type throws.
            if (source == null || this == null)
            {
                return;
            }

            global::Belsavio.Models.JobContentModel castedSource = source as global::Belsavio.Models.JobContentModel;

            if (castedSource == null)
            {
                throw new global::System.InvalidCastException(source.GetType() + " can't cast " + "Belsavio.Models.JobContentModel");
            }

            base.SetData(source);
            SetData(castedSource);
        }

        private void SetData(global::Belsavio.Models.JobContentModel data)
        {
            // The order does not matter here because each setter writes to separate controls and
            // reads no other bound value.
            Job = data.Job;
            RemainderTime = data.RemainderTime;
            Progress = data.Progress;
            DetailVisible = data.DetailVisible;           

            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            global::Belsavio.Models.JobContentModel data = DataContext as global::Belsavio.Models.JobContentModel;

            if (data == null)
            {
                return;
            }

            // Pushes the view's current DetailVisible back into the model, which makes this
            // binding two-way.
            if (e.PropertyName == "DetailVisible")
            {
                data.DetailVisible = DetailVisible;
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

            // Each listed name refreshes only its own controls.
            if (e.PropertyName == "Job")
            {
                Job = data.Job;
            }

            if (e.PropertyName == "RemainderTime")
            {
                RemainderTime = data.RemainderTime;
            }

            if (e.PropertyName == "Progress")
            {
                Progress = data.Progress;
            }

            if (e.PropertyName == "DetailVisible")
            {
                DetailVisible = data.DetailVisible;
            }
        }
    }
}
