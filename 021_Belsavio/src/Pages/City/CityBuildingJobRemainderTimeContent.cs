/*
 * Shows a job's remaining time as formatted text and its progress on a slider. SetData pushes both
 * values when a JobContentModel is assigned. SourcePropertyChanged refreshes each value when its
 * own property changes. Both binding properties are write-only and only update the UI elements.
 */
using Belsavio.Models;
using WelneLio.UI.Controls;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Concurrency;
using WelneLio;

namespace Belsavio.Pages.City
{
	[DataContextType(typeof(JobContentModel))]
	public class CityBuildingJobRemainderTimeContent : CommonView, IDataContextType
	{
        #region Private Fields

        #region Inspector Assigned Fields

        [SerializeField]
        private Slider _progressSlider;

        [SerializeField]
        private Text _remainderTimeText;

        #endregion Inspector Assigned Fields

        #endregion Private Fields

        public CityBuildingJobRemainderTimeContent()
            : base()
        {
        
        }

        #region Public Properties

        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(JobContentModel);
            }
        }

        /// <summary>
        /// Treats the value as seconds. Example: 90 becomes a TimeSpan of 1 minute 30 seconds,
        /// which is then passed to Format.
        /// </summary>
        [BindingProperty("RemainderTime")]
        public int RemainderTime
        {
            set
            {
                _remainderTimeText.text = TimeSpan.FromSeconds(value).Format();
            }
        }

        /// <summary>
        /// Written straight to the slider. The slider's own range, set in the inspector, decides
        /// how the value is shown.
        /// </summary>
        [BindingProperty("Progress")]
        public float Progress
        {
            set
            {
                _progressSlider.value = value;
            }
        }

        public JobContentModel ViewModel
        {
            get { return (JobContentModel)DataContext; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// A null source returns before base.SetData, so the old display stays. The this == null
        /// test uses Unity's overloaded equality, which reports a destroyed component as null. A
        /// source of another type throws InvalidCastException. The base runs before the values are
        /// pushed.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }

            var s = source as JobContentModel;
            if (s == null)
            {
                throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.Models.JobContentModel");
            }

            base.SetData(source);

            SetData(s);
        }

        private void SetData(JobContentModel data)
        {
            RemainderTime = data.RemainderTime;
            Progress = data.Progress;
        }
        #endregion Public Methods

        #region Events Handling

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var b = this.DataContext as JobContentModel;
            if (b == null)
            {
                return;
            }
        }

        /// <summary>
        /// Refreshes only RemainderTime and Progress. A context that is not a JobContentModel is
        /// skipped after the base handling.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var b = this.DataContext as JobContentModel;
            if (b == null)
            {
                return;
            }
            if (e.PropertyName == "RemainderTime")
            {
                RemainderTime = b.RemainderTime;
            }
            if (e.PropertyName == "Progress")
            {
                Progress = b.Progress;
            }
        }
        #endregion Events Handling
    }
}
