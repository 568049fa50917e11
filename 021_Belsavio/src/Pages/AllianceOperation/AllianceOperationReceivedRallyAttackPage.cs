/*
 * Unity page listing received rally attacks under the rally-defense title, with a status text and
 * a back button. The page model comes from DataContext. OnStart reacts to context changes and to
 * ContentText and RallyAttacks property changes, and also applies a context present at start. Each
 * path pushes the text into a label and the collection into the list view. The navigating caller
 * waits on AwaitReturn or on AwaitDetail for the row the user picks.
 */
namespace Belsavio.Pages.AllianceOperation
{
	using System;
	using System.Threading;
	using System.Threading.Tasks;
	using GeneratedCommon.Tasks;
	using WelneLio;
	using WelneLio.UI.Controls;
	using WelneLio.UI;
	using WelneLio;
	using WelneLio.UI.Controls.BindingTarget;
	using UnityEngine;
	using UnityEngine.UI;
	using TaskNavigation.Behaviours;
	using Laziness;
	using System.Reactive.Linq;
	using System.Reactive.Disposables;
	using UniRx.Triggers;
	using TaskInteraction;
	using Belsavio.Controls;
	using System.Collections.ObjectModel;
	using UniRx;
	using Belsavio.DataModels;

	[DataContextType(typeof(AllianceOperationRallyAttackPageModel))]
    public class AllianceOperationReceivedRallyAttackPage : PageViewBase<MainScene>, IDataContextType
	{
        [SerializeField]
        private Text _titleText;

        [SerializeField]
        private Text _contentListText;

        [SerializeField]
        private ListView _contentListView;

        [SerializeField]
        private CommonButton _returnButton;

        #region IDataContextType overrides

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(AllianceOperationRallyAttackPageModel); }
        }

        #endregion

        public AllianceOperationRallyAttackPageModel ViewModel
        {
            get { return (AllianceOperationRallyAttackPageModel)this.DataContext; }
        }

        private void OnStart()
        {
            // A null context is ignored, so the previous text and list stay on screen.
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetContentText(ViewModel?.ContentText);
	            SetRallyAttacks(ViewModel?.RallyAttacks);
            });

            // Only ContentText and RallyAttacks are handled; other property changes leave the page
            // as is.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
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

            // Applies a context that is already present when the page starts.
            if (ViewModel != null)
            {
                SetContentText(ViewModel?.ContentText);
	            SetRallyAttacks(ViewModel?.RallyAttacks);
            }
        }

        protected override void StartInternal()
        {
            OnStart();

            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.RallyDefense;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        private void SetRallyAttacks(ObservableCollection<AllianceOperationRallyAttackContentModel> value)
        {
            // The list view is given the collection itself rather than a copy of its current
            // items.
            _contentListView.DataContext = value;
        }

        private void SetContentText(string value)
        {
	        _contentListText.text = value;
	    }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }

        public Task<AllianceOperationRallyAttackContentModel> AwaitDetail(CancellationToken ct)
        {
	        // Completes on the first row click and casts the clicked item to a rally attack
	        // content model.
	        return _contentListView.ItemClicked.ToFirstTask(ct).OnSuccess(x => (AllianceOperationRallyAttackContentModel)x.EventArgs.Item);
        }
    }
}
