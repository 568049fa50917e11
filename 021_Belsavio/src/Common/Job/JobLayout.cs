/*
 * Hosts the list of job rows and the expand/collapse control for one JobLayoutViewModel. The typed
 * SetData hands the view model's filtered, ordered Jobs to the list view as an array and gives the
 * whole view model to the layout control. After that, every "Jobs" notification replaces the list
 * view's data with a fresh array. Because the view model raises "Jobs" on add, remove and expand
 * changes, the number of visible rows follows Expand.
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
    [DataContextType(typeof(JobLayoutViewModel))]
    public class JobLayout : global::WelneLio.UI.Controls.CommonView, global::WelneLio.IDataContextType
    {
        [SerializeField]
        private ListView _jobListView;
        [SerializeField]
        private JobLayoutControl _layoutControl;
    
        Type IDataContextType.DataContextType { get { return typeof (JobLayoutViewModel); } }

        [global::WelneLio.BindingProperty("Jobs")]
        public IEnumerable<global::Belsavio.Models.JobContentModel> Jobs
        {
            set
            {
                // The array is a fixed snapshot, so the list only changes when a new Jobs value is
                // pushed.
                _jobListView.DataContext = value.ToArray();
            }
        }

        private void OnDataInitialized(JobLayoutViewModel data)
        {
            // The layout control binds to the same view model, which drives the expand button and
            // the overflow display.
            _layoutControl.DataContext = data;
        }

        public JobLayoutViewModel ViewModel
        {
            get
            {
                return (JobLayoutViewModel)DataContext;
            }
        }

        protected override void SetData(object source)
        {
            // A null source or a destroyed view is ignored, and a source that is not a
            // JobLayoutViewModel throws.
            if (source == null || this == null)
            {
                return;
            }

            JobLayoutViewModel castedSource = source as JobLayoutViewModel;

            if (castedSource == null)
            {
                throw new global::System.InvalidCastException(source.GetType() + " can't cast " + "Belsavio.Common.Job.JobLayoutViewModel");
            }

            base.SetData(source);
            SetData(castedSource);
        }

        private void SetData(JobLayoutViewModel data)
        {
            Jobs = data.Jobs;

            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            JobLayoutViewModel data = DataContext as JobLayoutViewModel;

            if (data == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            JobLayoutViewModel data = DataContext as JobLayoutViewModel;

            if (data == null)
            {
                return;
            }

            // Only "Jobs" is handled here; JobCount and Expand are consumed by the layout control.
            if (e.PropertyName == "Jobs")
            {
                Jobs = data.Jobs;
            }
        }
    }
}
