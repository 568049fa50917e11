/*
 * Shows a report's body text and an optional page-jump button, and exposes the button's page group
 * name as its string view result. On start it subscribes to data-context changes and also applies
 * the context already present, so either path renders the same way. Each binding adds a click
 * subscription to DataContextDisposables. A click copies the bound model's page group name into
 * Result and then pushes this view into _Click, so a listener reading Result sees the new value.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Reports
{
    [DataContextType(typeof(ReportDetailTextContentModel))]
    public class ReportDetailTextContent : CommonView, IDataContextType, IViewResult<string>
    {
        [SerializeField]
        private Text _bodyText = null;

        [SerializeField]
        private CommonButton _pageTransitionButton = null;

        Type IDataContextType.DataContextType => typeof(ReportDetailTextContentModel);

        public ReportDetailTextContentModel ViewModel => (ReportDetailTextContentModel)DataContext;

        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                SetText(ViewModel?.Text);
                SetPageButton(ViewModel?.PageButton);
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetText(ViewModel?.Text);
                SetPageButton(ViewModel?.PageButton);
            }
        }
        
        public string Result { get; private set; }

        protected override void StartInternal()
        {
            OnStart();
        }

        private void SetBindingThis(ReportDetailTextContentModel value)
        {
            // The handler captures the model passed in, not the current DataContext. Result
            // therefore always comes from the context that was bound when this subscription was
            // made.
            DataContextDisposables.Add(_pageTransitionButton.Click.Subscribe(_ =>
            {
                Result = value.PageButton.PageGroupName;
                _Click.OnNext(this);
            }));
        }

        private void SetText(string value)
        {
            _bodyText.text = value;
            // The text object is activated on every bind, even when the text is null.
            _bodyText.gameObject.SetActive(true);
        }

        private void SetPageButton(Belsavio.DataModels.DocumentItemPageButton value)
        {
            // Visibility follows whether a button model exists. The label is written only when one
            // does, so a hidden button keeps whatever label it had before.
            _pageTransitionButton.gameObject.SetActive(value != null);
            if (value != null)
            {
                _pageTransitionButton.Label = value.Label;
            }
        }
    }
}
