/*
 * Shows the expedition ability groups as a selectable list with a localized title and back button.
 * The list's data context is set from the view model's ContentModels at start, on every
 * data-context change, and whenever the model raises a change for "ContentModels". The navigator
 * waits on AwaitReturn, which completes on the return button's first click.
 */
namespace Belsavio.Pages.CitySummary
{
    using System;
    using GeneratedCommon.Tasks;
    using WelneLio;
    using WelneLio.UI.Controls;
    using TaskNavigation.Behaviours;
    using UnityEngine;
    using UnityEngine.UI;
    using System.Threading;
    using System.Threading.Tasks;
    using I2.Loc;

    [DataContextType(typeof(CitySummaryExpeditionPageModel))]
    public class CitySummaryExpeditionPage : PageViewBase<MainScene>, IDataContextType
    {
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Selector _contentListView;

        [SerializeField]
        private CommonButton _returnButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(CitySummaryExpeditionPageModel); }
        }

        public CitySummaryExpeditionPageModel ViewModel
        {
            get { return (CitySummaryExpeditionPageModel)DataContext; }
        }

        /// <summary>
        /// Three paths keep the list in sync: the current model at start, a replaced data context,
        /// and a replaced ContentModels array on the same model.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // The matched name must equal the string the page model passes in its
                // PropertyChangedEventArgs. A renamed property would silently stop updating the
                // list.
                switch (value.EventArgs.PropertyName)
                {
                    case "ContentModels":
                        SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
                        break;
                }
            });
            if (ViewModel != null)
            {
                SetContentModels(ViewModel == null ? null : ViewModel.ContentModels);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            _titleText.text = ScriptLocalization.TermDefinition_CitySummaryExpeditionPage.ExpeditionDetails;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// Assigns the array directly as the selector's data context. A null array is passed
        /// through unchanged.
        /// </summary>
        private void SetContentModels(AbilityAccordionContentModel[] value)
        {
            _contentListView.DataContext = value;
        }

        /// <summary>
        /// Completes on the first return-button click, turned into a task through ToFirstTask with
        /// the given token.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }
    }
}
