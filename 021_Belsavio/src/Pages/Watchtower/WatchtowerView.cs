/*
 * Shows the list of incoming enemy marches bound to a WatchtowerViewModel and turns a choice in
 * that list into an awaitable result. List items report a WatchtowerContentResult that completes
 * one shared TaskCompletionSource. AwaitSelectFieldPosition returns that same task, so the first
 * selection completes it and later ones are dropped. SetData pushes ContentModels when a context
 * is assigned, and SourcePropertyChanged re-pushes it on a change with that name.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio.Common;
using UniRx;
using GeneratedCommon.Tasks;
using Belsavio.Models;
using Belsavio.DataModels;

namespace Belsavio.Pages.Watchtower
{
    /// <summary>
    /// Carries the job id and position the navigator needs to build the field group model.
    /// </summary>
    public class WatchtowerContentResult
    {
        public int JobId;

        public PositionVector Position;

        public WatchtowerContentResult(int jobId, PositionVector position)
        {
            JobId = jobId;
            Position = position;
        }
    }

    [DataContextType(typeof(WatchtowerViewModel))]
    public class WatchtowerView : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Text _contentListText;


        [SerializeField]
        private ListView _contentlistView;

        [SerializeField]
        private CommonButton _returnButton;

        /// <summary>
        /// Created once per view, so once it holds a result every later await returns that same
        /// completed task.
        /// </summary>
        TaskCompletionSource<WatchtowerContentResult> _tcsFieldPosition =
            new TaskCompletionSource<WatchtowerContentResult>();


        Type IDataContextType.DataContextType => typeof(WatchtowerViewModel);

        protected override void OnInitialized(CancellationToken ct)
        {
            this._titleText.text = "監視塔";

            _contentlistView.SubscribeResult<WatchtowerContentResult>(pos =>
            {
                // TrySetResult returns false instead of throwing when a result is already set.
                _tcsFieldPosition.TrySetResult(pos);
            });
        }

        public Task<WatchtowerContentResult> AwaitSelectFieldPosition(CancellationToken ct)
        {
            ct.Register(_tcsFieldPosition);
            return _tcsFieldPosition.Task;
        }


        [BindingProperty("ContentModels")]
        public WatchtowerContentModel[] ContentModels
        {
            set
            {
                // Null and empty input both show the no-attack message. Null leaves the previous
                // items in the list, while an empty array clears it.
                _contentListText.text = value.EmptyIfNull().Any() ? string.Empty : "敵襲はありません";
                if (value != null)
                {
                    _contentlistView.ItemsSource = value;
                }
            }
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }


        public WatchtowerViewModel ViewModel => (WatchtowerViewModel)DataContext;

        protected override void SetData(object source)
        {
            // Null data is ignored rather than clearing the view.
            if (source == null || this == null)
                return;
            var value = source as WatchtowerViewModel;
            if (value == null)
                throw new InvalidCastException($"{source.GetType()} can't cast Belsavio.Pages.Watchtower.WatchtowerViewModel");
            // The base stores the context before the typed overload pushes ContentModels into the
            // list.
            base.SetData(source);
            SetData(value);
        }

        private void SetData(WatchtowerViewModel data)
        {
            this.ContentModels = data.ContentModels;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var viewModel = this.DataContext as WatchtowerViewModel;
            if (viewModel == null)
                return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var viewModel = this.DataContext as WatchtowerViewModel;
            if (viewModel == null)
                return;

            if (e.PropertyName == "ContentModels")
                this.ContentModels = viewModel.ContentModels;
        }
    }
}
