/*
 * Shows the list of sent rally attacks: it binds a text and a list view to an
 * AllianceOperationRallyAttackPageModel data context and exposes tasks that complete on the first
 * return click or the first item click. StartInternal wires the data updates first and then sets
 * the localized title and back label.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.AllianceOperation
{
    [DataContextType(typeof(AllianceOperationRallyAttackPageModel))]
    public class AllianceOperationSentRallyAttackPage : PageViewBase<MainScene>, IDataContextType
    {
        [SerializeField]
        private Text _titleText = null;
        [SerializeField]
        private Text _contentListText = null;
        [SerializeField]
        private ListView _contentListView = null;
        [SerializeField]
        private CommonButton _returnButton = null;

        Type IDataContextType.DataContextType
        {
            get { return typeof(AllianceOperationRallyAttackPageModel); }
        }

        public AllianceOperationRallyAttackPageModel ViewModel
        {
            // A plain cast, so a data context of another type throws here, while a null context
            // yields null.
            get { return (AllianceOperationRallyAttackPageModel) DataContext; }
        }

        /// <summary>
        /// Refreshes the view in three cases: whenever the data context changes, when the model
        /// raises a change for ContentText or RallyAttacks, and once right away if a model is
        /// already set at start.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetContentText(ViewModel?.ContentText);
                SetRallyAttacks(ViewModel?.RallyAttacks);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Changes to any other property name are ignored.
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(AllianceOperationRallyAttackPageModel.ContentText):
                        SetContentText(ViewModel?.ContentText);
                        break;
                    case nameof(AllianceOperationRallyAttackPageModel.RallyAttacks):
                        SetRallyAttacks(ViewModel?.RallyAttacks);
                        break;
                }
            });
            if (ViewModel != null)
            {
                SetContentText(ViewModel?.ContentText);
                SetRallyAttacks(ViewModel?.RallyAttacks);
            }
        }

        protected override void StartInternal()
        {
            OnStart();
            _titleText.text = ScriptLocalization.TermDefinition_Common.RallyAttack;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        private void SetRallyAttacks(ObservableCollection<AllianceOperationRallyAttackContentModel> value)
        {
            _contentListView.DataContext = value;
        }

        private void SetContentText(string value)
        {
            _contentListText.text = value;
        }

        /// <summary>
        /// Completes with the first click of the return button.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task<AllianceOperationRallyAttackContentModel> AwaitDetail(CancellationToken ct)
        {
            // Completes on the first item click; the clicked item is cast to the content model,
            // which throws if the list holds another type.
            return _contentListView.ItemClicked.ToFirstTask(ct)
                .OnSuccess(x => (AllianceOperationRallyAttackContentModel) x.EventArgs.Item);
        }
    }
}
