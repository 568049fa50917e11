/*
 * Shows one choice in a drama selection list: a labelled button plus an animator, bound to a
 * DramaSelectionContentModel. Binding a model arms the button and hooks the model's SelectedAsync
 * event to OnSelected. A click plays the Ok sound, locks the button and pushes this content into
 * the base click stream. NonSelected and disposal of the data context lock the button through
 * DisableButton.
 */
using System;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.ResourceModel;
using SystemAsync;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Drama
{
    [DataContextType(typeof(DramaSelectionContentModel))]
    public class DramaSelectionContent : CommonTangible, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField]
        private Animator _selectionAnimator;

        [SerializeField]
        private CommonButton _selectionButton;

        [SerializeField]
        private Text _selectionText;

        #region Variables

        /// <summary>
        /// Belongs to the click wait set up in SetBindingThis. DisableButton cancels it and then
        /// sets it to null, so a repeated DisableButton call only locks the button again.
        /// </summary>
        private CancellationTokenSource _cts;

        #endregion // Variables

        #region Properties

        Type IDataContextType.DataContextType
        {
            get { return typeof (DramaSelectionContentModel); }
        }

        public DramaSelectionContentModel ViewModel
        {
            // NOTE: 型による分離を避けるためにキャストする
            get { return (DramaSelectionContentModel) DataContext; }
        }

        #endregion // Properties

        #region Methods

        #region Start

        /// <summary>
        /// Runs once from StartInternal. The two subscriptions follow later model swaps and
        /// property changes, and the final block applies a model that is already set when Start
        /// runs.
        /// </summary>
        private void OnStart()
        {
			// データコンテキストが変更された時
			DataContextChanged
				.Subscribe(dc =>
			{
				// A null model is ignored, so the label and button keep their last state.
				if (ViewModel == null) return;
                SetBindingThis(ViewModel);
				SetNonSelected(ViewModel == null ? default(bool) : ViewModel.NonSelected);
				SetName(ViewModel == null ? null : ViewModel.Name);
			});

			// 関連プロパティが変更された時
			SourcePropertyChangedEvent
				.Subscribe(value =>
			{
				switch (value.EventArgs.PropertyName)
				{
					case "NonSelected":
					    SetNonSelected(ViewModel == null ? default(bool) : ViewModel.NonSelected);
						break;
					case "Name":
					    SetName(ViewModel == null ? null : ViewModel.Name);
						break;
                    case "DestinationLabel":
                        break;
                    case "SelectedAsync":
                        break;
				}
			});

			// 管理コードから設定された場合
			if (ViewModel != null)
			{
                SetBindingThis(ViewModel);
				SetNonSelected(ViewModel == null ? default(bool) : ViewModel.NonSelected);
				SetName(ViewModel == null ? null : ViewModel.Name);
			}
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        #endregion

        private void SetBindingThis(DramaSelectionContentModel value)
        {
            _selectionButton.Interactable = true;

            _selectionAnimator.SetTrigger("Start");

            // The model's SetSelectedItemAsync reaches OnSelected through this subscription, which
            // is released with the data context's other disposables.
            DataContextDisposables.Add(value.SelectedAsync.Subscribe(OnSelected));

            _cts = new CancellationTokenSource();
            // The button's own sound is muted because the click handler below plays the Ok sound
            // itself.
            _selectionButton.Sound = SoundEffectNames.Nil;

            // The click wait is given _cts.Token, which DisableButton cancels.
            _selectionButton.Click.ToFirstTask(_cts.Token).Fire(_ =>
            {
                this.Play(SoundEffectNames.Ok, EnsembleMode.None);

                _selectionButton.Interactable = false;

                _Click.OnNext(this);
            });

            // Disposing the data context's disposables runs DisableButton, which locks the button
            // and cancels the click wait.
            DataContextDisposables.Add(System.Reactive.Disposables.Disposable.Create(DisableButton));
        }

        private void SetName(string value)
        {
            _selectionText.text = value;
        }

        private void SetNonSelected(bool value)
        {
            // Only true acts: setting NonSelected back to false neither unlocks the button nor
            // plays another animation.
            if (value == true)
            {
                DisableButton();
                _selectionAnimator.SetTrigger("NonSelected");
            }
        }

        /// <summary>
        /// Returns a task that ends when the animator leaves its Selected state, or is cancelled
        /// through CancelOnDestroy.
        /// </summary>
        private async Task OnSelected(object sender, Null args)
        {
            _selectionAnimator.SetTrigger("Selected");

            // GetBehaviour returns null when the controller has no ObservableStateMachineTrigger,
            // so the controller must carry one for the await below.
            var stateMachine = _selectionAnimator.GetBehaviour<UniRx.Triggers.ObservableStateMachineTrigger>();

            await stateMachine
                .OnStateExitAsObservable()
                .Where(x => x.StateInfo.IsName("Selected"))
                .ToFirstTask(CancelOnDestroy);
        }

        private void DisableButton()
        {
            _selectionButton.Interactable = false;
            if (_cts != null)
            {
                _cts.Cancel();
                _cts = null;
            }
        }

        #endregion // Methods
    }
}
