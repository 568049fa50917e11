/*
 * Alliance research tree page, built like the menu page but bound to
 * AllianceResearchTreePageModel. On start it labels the back button with localized Back text, and
 * AwaitReturn lets the navigator's single transition go back with PageBack.
 */
using System;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.AllianceResearch
{
    [DataContextType(typeof(AllianceResearchTreePageModel))]
    public class AllianceResearchTreePage : TaskNavigation.Behaviours.PageViewBase<MainScene>, IDataContextType
    {
        [SerializeField]
        CommonButton _returnButton;

        public AllianceResearchTreePage()
            : base()
        {
        }

        #region IDataContextType
        Type IDataContextType.DataContextType => typeof(AllianceResearchTreePageModel);

        #endregion

        /// <summary>
        /// The cast gives null when no data context is set, which is what the null guards in
        /// OnStart check for.
        /// </summary>
        public AllianceResearchTreePageModel ViewModel => (AllianceResearchTreePageModel)DataContext;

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

            _returnButton.Label = global::I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        /// <summary>
        /// Completes on the first click of the back button. The ct token lets the navigator cancel
        /// the wait if this state is left without a click.
        /// </summary>
        public async System.Threading.Tasks.Task AwaitReturn(System.Threading.CancellationToken ct)
        {
            await _returnButton.Click.ToFirstTask(ct);
        }
    }
}
