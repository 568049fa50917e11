/*
 * Shows the soldier-training screen for a SoldierViewModel: a list of trainable soldier entries,
 * an optional related job panel, and the soldier count against capacity. Fixed title and label
 * text are set in OnInitialized, which also records the scroll area's starting offset. SetData
 * pushes every bound property once when a data context is assigned. SourcePropertyChanged then
 * re-pushes a single property whenever the view model raises a change with that property's name.
 * AwaitReturn completes on the first click of the return button.
 */
using WelneLio;
using WelneLio.Common;
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using Belsavio.Controls;
using Belsavio.Dialog;
using Belsavio.Models;

namespace Belsavio.Pages.Soldier
{
    [DataContextType(typeof(SoldierViewModel))]
    public class SoldierView : CommonView, IComposite, IDataContextType, IDialogUser, IHelpDialogUser
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Text _quantityLabelText;

        [SerializeField]
        private Text _quantityText;

        [SerializeField]
        private RectTransform _scrollRect;

        [SerializeField]
        private Text _contentListText;

        [SerializeField]
        private ListView _contentListView;

        [SerializeField]
        private CanvasGroup _jobGroup;

        [SerializeField]
        private ContentControl _jobContent;

        [SerializeField]
        private CommonButton _returnButton;

        /// <summary>
        /// Baseline for UpdateLayout, which always offsets from this value rather than the current
        /// one, so toggling the job panel repeatedly never stacks shifts.
        /// </summary>
        private Vector2 _defaultScrollOffset;

        Type IDataContextType.DataContextType => typeof(SoldierViewModel);
        protected override void OnInitialized(CancellationToken ct)
        {
            _titleText.text = "兵士訓練";

            _quantityLabelText.text = "兵士数";

            // Captured once here, so the scroll area must already be in its default layout at
            // initialization.
            _defaultScrollOffset = _scrollRect.offsetMax;
        }

        [BindingProperty("SoldierCreationContentModels")]
        public IEnumerable<SoldierContentModel> SoldierCreationContentModels
        {
            set
            {
                // The empty-list message appears for both null and empty input, and a null sequence
                // binds as empty.
                _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : "訓練可能な兵士がいません";
                // The list gets an array snapshot, so later changes to the source sequence show
                // only when the property is set again.
                _contentListView.ItemsSource = value.EmptyIfNull().ToArray();
            }
        }
        [BindingProperty("RelatedJob")]
        public JobContentModel RelatedJob
        {
            set
            {
                // A job replaces the panel's data only when the panel is empty or the new value is
                // null. If a job is already shown, another non-null job leaves the old data
                // context in place, but the layout below still updates.
                if (_jobContent.DataContext == null || value == null)
                {
                    _jobContent.DataContext = value;
                }

                UpdateLayout(value != null);
            }
        }

        [BindingProperty("SoldierQuantityAndCapacity")]
        public Fraction<long> SoldierQuantityAndCapacity
        {
            set
            {
                // The capacity is wrapped in a rich-text size tag so it renders smaller than the
                // count before the slash.
                _quantityText.text = $"{value.Top.ToSeparateString()}/<size=20>{value.Bottom.ToSeparateString()}</size>";
            }
        }

        private void UpdateLayout(bool isJobEnabled)
        {
            // Alpha 0 hides the panel, and turning off blocksRaycasts keeps the hidden panel from
            // catching taps.
            _jobGroup.alpha = isJobEnabled ? 1 : 0;
            _jobGroup.blocksRaycasts = isJobEnabled;

            var offset = _scrollRect.offsetMax;
            // Example: with a default top offset of -10, an enabled job moves it to -80 to make
            // room for the panel, and disabling restores -10.
            offset.y = isJobEnabled ? _defaultScrollOffset.y - 70.0f : _defaultScrollOffset.y;
            _scrollRect.offsetMax = offset;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            // The cancel sound is set before waiting, and the task completes on the first click
            // only.
            return _returnButton.Click.ToFirstTask(ct);
        }

        public SoldierViewModel ViewModel => (SoldierViewModel)DataContext;

        protected override void SetData(object source)
        {
            // Null data is ignored rather than clearing the view.
            if (source == null || this == null)
                return;
            var value = source as SoldierViewModel;
            if (value == null)
                throw new InvalidCastException($"{source.GetType()} can't cast Belsavio.Pages.Soldier.SoldierViewModel");
            // The base stores the context first, then the typed overload copies each property into
            // the controls.
            base.SetData(source);
            SetData(value);
        }

        private void SetData(SoldierViewModel data)
        {
            this.SoldierCreationContentModels = data.SoldierCreationContentModels;

            this.RelatedJob = data.RelatedJob;

            this.SoldierQuantityAndCapacity = data.SoldierQuantityAndCapacity;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var viewModel = this.DataContext as SoldierViewModel;
            if (viewModel == null)
                return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var viewModel = this.DataContext as SoldierViewModel;
            if (viewModel == null)
                return;

            // Each known property name maps to one setter; other names change nothing.
            if (e.PropertyName == "SoldierCreationContentModels")
                this.SoldierCreationContentModels = viewModel.SoldierCreationContentModels;
            if (e.PropertyName == "RelatedJob")
                this.RelatedJob = viewModel.RelatedJob;
            if (e.PropertyName == "SoldierQuantityAndCapacity")
                this.SoldierQuantityAndCapacity = viewModel.SoldierQuantityAndCapacity;
        }
    }
}
