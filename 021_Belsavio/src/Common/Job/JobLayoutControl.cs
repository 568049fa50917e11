/*
 * Drives the expand/collapse button and the overflow hint under the job list from a
 * JobLayoutViewModel. A button click toggles the view model's Expand, and that change comes back
 * through SourcePropertyChanged into the Expand setter. The setter restyles the layout group,
 * swaps the button sprite and decides which overflow indicator to show. Both JobCount and Expand
 * feed that decision, so the JobCount setter re-applies the current Expand state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Belsavio.Controls;
using UI = WelneLio.UI.Controls;
using System.Threading;

namespace Belsavio.Common.Job
{
    [DataContextType(typeof (JobLayoutViewModel))]
    public class JobLayoutControl : CommonView, global::WelneLio.IDataContextType, IDramaFocusUI
    {
        [SerializeField]
        private VerticalLayoutGroup _layoutGroup;
        [SerializeField]
        private GameObject _overflowGroup;
        [SerializeField]
        private Text _overflowText;
        [SerializeField]
        private CommonButton _button;
        [SerializeField]
        private Text _buttonText;
        [SerializeField]
        private Image _buttonImage;
        /// <summary>
        /// Index 0 is the collapse sprite and index 1 is the expand sprite, so the list needs at
        /// least two entries.
        /// </summary>
        [SerializeField]
        private List<Sprite> _buttonSprites;

        string IDramaFocusUI.Name { get { return "JobLayoutControl"; } }

        Type IDataContextType.DataContextType { get { return typeof (JobLayoutViewModel); } }

        private Sprite CollapseSprite { get { return _buttonSprites[0]; } }
        
        private Sprite ExpandSprite { get { return _buttonSprites[1]; } }

        private int _jobCount;
        private bool _expand;

        protected override void OnInitialized(CancellationToken ct)
        {
            // Applies the collapsed look before any data arrives; JobCount is still 0 at this
            // point, so both overflow indicators stay hidden.
            Expand = false;
        }

        private void OnDataInitialized(JobLayoutViewModel data)
        {
            DataContextDisposables.Add(_button.Click.Subscribe(_ =>
            {
                // Toggles from the view's own state but writes to the view model, so the visual
                // change arrives through SourcePropertyChanged.
                data.Expand = !_expand;
            }));
        }

        [global::WelneLio.BindingProperty("JobCount")]
        public int JobCount
        {
            get { return _jobCount; }
            set
            {
                _jobCount = value;

                // The toggle button is hidden while there are no jobs.
                _button.gameObject.SetActive(_jobCount > 0);

                // With 11 jobs, the overflow text counts 11 - 8 = 3 jobs beyond the expanded list
                // and the button shows 11 - 2 = 9 beyond the collapsed list. With fewer jobs these
                // numbers can go negative, but the Expand setter then hides them.
                _overflowText.text = string.Format(ScriptLocalization.TermDefinition_JobLayout.OverflowCountFormat, _jobCount - JobLayoutViewModel.ExpandDisplayCount);
                _buttonText.text = (_jobCount - JobLayoutViewModel.CollapseDisplayCount).ToString();

                // Overflow visibility depends on the count, so re-apply the current expand state.
                Expand = _expand;
            }
        }
        
        [global::WelneLio.BindingProperty("Expand")]
        public bool Expand
        {
            get { return _expand; }
            set
            {
                _expand = value;

                // Expanded uses no spacing and no bottom padding; collapsed uses spacing 10 and
                // bottom padding 12.
                _layoutGroup.spacing = _expand ? 0 : 10;
                _layoutGroup.padding.bottom = _expand ? 0 : 12;
                _buttonImage.sprite = _expand ? CollapseSprite : ExpandSprite;

                // Overflow is measured against the row limit for the current state, the same limit
                // the view model's Jobs applies.
                var overflow = JobCount > (_expand ? JobLayoutViewModel.ExpandDisplayCount : JobLayoutViewModel.CollapseDisplayCount);

                // Expanded shows the overflow row and collapsed shows the number on the button.
                // For example, 5 jobs collapsed shows the button number 3 and no overflow row,
                // while 5 jobs expanded shows neither.
                _overflowGroup.gameObject.SetActive(overflow && _expand);
                _buttonText.gameObject.SetActive(overflow && !_expand);
            }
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
            // JobCount is set before Expand; both setters end in the same overflow logic, so the
            // final state uses the new count and the new flag.
            JobCount = data.JobCount;
            Expand = data.Expand;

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

            // Pushes the view's Expand back to the view model.
            if (e.PropertyName == "Expand")
            {
                data.Expand = Expand;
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

            if (e.PropertyName == "JobCount")
            {
                JobCount = data.JobCount;
            }

            if (e.PropertyName == "Expand")
            {
                Expand = data.Expand;
            }
        }
    }
}
