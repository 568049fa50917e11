/*
 * A dialog that lists consumables to use, shows the title, the loyalty point balance and an
 * optional header panel, and closes with a ConsumableUseDialogResult. SetData checks the model
 * type, then pushes title, points, items and header into the view, and then builds a
 * ConsumableUseHelper from the list's click stream and the close button. The helper's Closed
 * stream closes the dialog with its result. Closing the dialog cancels the token the helper
 * received. Later property changes on the model reach the matching setter through
 * SourcePropertyChanged.
 */
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using System.Reactive.Linq;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Consumable;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using SystemAsync;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Belsavio
{
    [DataContextType(typeof(ConsumableUseDialogModel))]
    public class ConsumableUseDialog : 
        ResultDialogBase<ConsumableUseDialogResult>, ICommonSuppressibleDialogUser, IDataContextType, IConsumableDialogUser
    {
        [SerializeField]
        Text _titleText;
        [SerializeField]
        LoyaltyPointView _loyaltyPointView;
        [SerializeField]
        RectTransform _scrollRect;
        [SerializeField]
        GameObject _subHeaderGroup;
        [SerializeField]
        ContentControl _headerInfoContent;
        [SerializeField]
        Text _contentListText;
        [SerializeField]
        Selector _contentListView;
        [SerializeField]
        CommonButton _closeButton;
        [SerializeField]
        ScrollRectManager _scrollRectManager;

        public ConsumableUseDialog()
        {
        }

        Type IDataContextType.DataContextType
        {
            get { return typeof(ConsumableUseDialogModel); }
        }

        protected override void StartInternal()
        {
            _closeButton.Label = ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;
        }

        [BindingProperty("Title")]
        public string Title
        {
            set { _titleText.text = value; }
        }

        [BindingProperty("LoyaltyPoint")]
        public long LoyaltyPoint
        {
            set
            {
                _loyaltyPointView.DataContext = new LoyaltyPointViewModel(value);
            }
        }

        [BindingProperty("Items")]
        public ConsumableContentModelBase[] Items
        {
            set
            {
                // The old scroll position is kept only if the list already had content. On the
                // first fill null is passed, so the list starts at the manager's default position.
                float? verticalNormalizedPosition = _contentListView.DataContext != null ? (float?)_scrollRectManager.VerticalNormalizedPosition : null;
                // A null array counts as empty and shows the "no usable items" message; otherwise
                // the message is cleared.
                _contentListText.text = !value.EmptyIfNull().Any() ? ScriptLocalization.TermDefinition_ConsumableUseDialog.FoundNoItemsThatCanBeUsed : string.Empty;
                _contentListView.DataContext = value;
                _scrollRectManager.SetVerticalNormalizedPosition(verticalNormalizedPosition);
            }
        }

        [BindingProperty("HeaderInfoModel")]
        public object HeaderInfoModel
        {
            set
            {
                if (value == null) return;

                var jobContentModel = value as JobContentModel;
                // A header is usable unless it is a JobContentModel whose IsRemoved is true. Any
                // other non-null object counts as usable.
                var usableHeader = jobContentModel == null || !jobContentModel.IsRemoved;
                var offsetMax = _scrollRect.offsetMax;
                // A usable header moves the scroll area's top edge down 82 units to make room for
                // the panel; otherwise the area reaches the top (0).
                offsetMax.y = usableHeader ? -82 : 0;
                _scrollRect.offsetMax = offsetMax;

                // Once the job in the header is removed the list no longer applies, so the dialog
                // closes instead of showing it.
                if (!usableHeader)
                {
                    Close();
                    return;
                }

                _headerInfoContent.DataContext = value;
                _subHeaderGroup.SetActive(usableHeader);
            }
        }

        void OnDataInitialized(ConsumableUseDialogModel data)
        {
            // Emits the ConsumableUseArgs produced by clicks on the list entries.
            var contentClicked = _contentListView.ViewResultAsObservable<ConsumableUseArgs>();
            var cts = new CancellationTokenSource();

            // Cancelling on Closed stops any work the helper started with this token once the
            // dialog goes away.
            this.DataContextDisposables.Add(Closed.Subscribe(x => cts.Cancel()));

            // The close button's clicks are mapped to Null values, so the helper sees only that a
            // close was requested.
            var h = new ConsumableUseHelper(contentClicked,
                data.UseModel, data.Option, data.IsOneTime, this, _closeButton.Click.Select(_ => (Null)null), cts.Token, closeIfError: data.CloseIfError);

            this.DataContextDisposables.Add(h.Closed.Subscribe(result => Close(result)));
            // The helper itself is disposed together with the data context's other subscriptions.
            this.DataContextDisposables.Add(h);
        }

        public ConsumableUseDialogModel ViewModel
        {
            get { return (ConsumableUseDialogModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // A null source is ignored; a source of the wrong type throws, naming its actual type.
            if (source == null || this == null) return;

            var m = source as ConsumableUseDialogModel;
            if (m == null)
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.ConsumableUseDialogModel");

            base.SetData(source);
            // The base stores the context first, so the typed overload below runs with DataContext
            // already set.
            SetData(m);
        }

        void SetData(ConsumableUseDialogModel data)
        {
            Title = data.Title;
            LoyaltyPoint = data.LoyaltyPoint;
            this.Items = data.Items;
            HeaderInfoModel = data.HeaderInfoModel;
            // Runs last, after the header check, which may already have closed the dialog.
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var viewModel = this.DataContext as ConsumableUseDialogModel;
            if (viewModel == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var viewModel = this.DataContext as ConsumableUseDialogModel;
            if (viewModel == null)
            {
                return;
            }

            // Each matching name refreshes one view value; HeaderInfoModel goes back through its
            // setter, so a removed job closes the dialog here as well.
            if (e.PropertyName == "Title")
            {
                Title = viewModel.Title;
            }
            if (e.PropertyName == "LoyaltyPoint")
            {
                LoyaltyPoint = viewModel.LoyaltyPoint;
            }
            if (e.PropertyName == "Items")
            {
                Items = viewModel.Items;
            }
            if (e.PropertyName == "HeaderInfoModel")
            {
                HeaderInfoModel = viewModel.HeaderInfoModel;
            }
        }
    }
}
