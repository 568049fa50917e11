/*
 * Alliance research menu page, bound to AllianceResearchPageModel, whose only interaction is the
 * back button. At start it sets the button's localized Back label, and AwaitReturn lets the
 * navigator wait for the first click, which it maps to PageBack.
 */
using System;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.AllianceResearch
{
    [DataContextType(typeof(AllianceResearchPageModel))]
    public class AllianceResearchPage : TaskNavigation.Behaviours.PageViewBase<MainScene>, IDataContextType
    {
        [SerializeField]
        CommonButton _returnButton;

        public AllianceResearchPage()
            : base()
        {
        }

        #region IDataContextType
        Type IDataContextType.DataContextType => typeof(AllianceResearchPageModel);

        #endregion

        public AllianceResearchPageModel ViewModel => (AllianceResearchPageModel)DataContext;

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;
            });
            if (ViewModel != null)
            {
            }
        }

        protected override void StartInternal()
        {
            OnStart();

            // The label is set after OnStart, once per start, from the common localization terms.
            _returnButton.Label = global::I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// Completes on the first click of _returnButton, and is passed ct so the navigator can
        /// cancel the wait.
        /// </summary>
        public async System.Threading.Tasks.Task AwaitReturn(System.Threading.CancellationToken ct)
        {
            await _returnButton.Click.ToFirstTask(ct);
        }
    }
}
