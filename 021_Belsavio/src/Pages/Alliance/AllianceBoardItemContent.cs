/*
 * Shows one alliance board post as a list row and reports user actions back to whoever hosts the
 * row. When a board item becomes the data context, or already is one at Start, the view writes the
 * subject, body, user name, shortened date and lock icon from the item. It also wires the buttons
 * and sets the row height through SetBindingThis. The detail button opens a detail dialog by
 * itself. The menu button instead stores the item in Result and pushes this view through _Click,
 * so the listener reads Result to learn which post was chosen.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reactive;
using System.Reactive.Linq;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Triggers;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Dialog;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceBoardItem))]
    public class AllianceBoardItemContent : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser, IViewResult<AllianceBoardItem>
    {
        /// <summary>
        /// Minimum row heights: an important item gets 276 and any other item 176, so important
        /// rows are 100 units taller.
        /// </summary>
        private const float ImportantHeight = 276f;
        private const float DefaultHeight = 176f;
        [SerializeField]
        private Text _subjectText;
        [SerializeField]
        private Text _bodyText;
        [SerializeField]
        private Text _lastUpdatedDateText;
        [SerializeField]
        private Text _userNameText;
        [SerializeField]
        private Image _lockIconImage;
        [SerializeField]
        private CommonButton _detailButton;
        [SerializeField]
        private CommonButton _menuButton;
        [SerializeField]
        private LayoutElement _layoutElement;

        Type IDataContextType.DataContextType { get { return typeof(AllianceBoardItem); } }

        /// <summary>
        /// Casting a null DataContext gives null, which is why OnStart checks ViewModel before
        /// binding; a DataContext of another type would make this cast throw.
        /// </summary>
        public AllianceBoardItem ViewModel { get { return (AllianceBoardItem)DataContext; } }
		
        private void OnStart()
        {
            // Each later data-context change rebinds the buttons and redraws every field from the
            // new item, so a recycled row never keeps the previous post's text.
            this.DataContextChanged.Subscribe((dc) => 
            {
                if (ViewModel == null)
                    return;
                SetBindingThis(ViewModel);
                SetSubject(ViewModel?.Subject);
                SetBody(ViewModel?.Body);
                SetUser(ViewModel?.User);
                SetLastUpdatedDate(ViewModel == null ? default(DateTimeOffset) : ViewModel.LastUpdatedDate);
                SetIsImportant(ViewModel == null ? false : ViewModel.IsImportant);
            });

            // The same steps run at once for a data context that is already set when Start runs.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetSubject(ViewModel?.Subject);
                SetBody(ViewModel?.Body);
                SetUser(ViewModel?.User);
                SetLastUpdatedDate(ViewModel == null ? default(DateTimeOffset) : ViewModel.LastUpdatedDate);
                SetIsImportant(ViewModel == null ? false : ViewModel.IsImportant);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            // OnStart runs after the base start logic, so the subscriptions and first fill happen
            // once the base view is started.
            OnStart();
        }

        private void SetBindingThis(AllianceBoardItem value)
        {
            // The lambdas capture the item passed in, so each click acts on the item that was
            // bound at that time; the subscriptions go into DataContextDisposables with the other
            // per-context bindings.
            DataContextDisposables.Add(_detailButton.Click.Subscribe(() => { TaskHelper.StartCoroutine(ShowDetailDialogIterator(value), null).FireAndForget(); }));
            DataContextDisposables.Add(_menuButton.Click.Subscribe(() => 
                {
                    // Result is set before _Click fires so a subscriber reading Result in its
                    // handler already sees this item.
                    Result = value;
                    _Click.OnNext(this);
                })
            );

            _layoutElement.minHeight = value.IsImportant ? ImportantHeight : DefaultHeight;

            // Whenever the body text's rect changes size, the item's body is written again, so the
            // text is re-applied after layout changes.
            DataContextDisposables.Add(_bodyText.OnRectTransformDimensionsChangeAsObservable().Subscribe(_ =>
            {
                _bodyText.text = value.Body;
			}));
        }

        private IEnumerator ShowDetailDialogIterator(AllianceBoardItem item) 
        { 
            var model = new AllianceBoardItemDetailDialogModel(item);
            // The coroutine waits on the dialog task, so it ends only when the detail dialog
            // finishes.
            yield return this.GetDialogGroup().ShowDialogAsync(model);
        }

        private void SetSubject(string value) { _subjectText.text = value; }
        private void SetBody(string value) { _bodyText.text = value; }
        private void SetLastUpdatedDate(DateTimeOffset value) { _lastUpdatedDateText.text = value.FormatShortened(); }
        private void SetUser(Belsavio.DataModels.UserOutline value) { _userNameText.text = value.Name; }
        /// <summary>
        /// The lock icon is shown only for important items, matching the taller ImportantHeight
        /// chosen in SetBindingThis.
        /// </summary>
        private void SetIsImportant(bool value) { _lockIconImage.gameObject.SetActive(value); }

        /// <summary>
        /// Holds the item of the last menu-button click; it stays null until that button is first
        /// pressed.
        /// </summary>
        public AllianceBoardItem Result { get; private set; }
    }
}
