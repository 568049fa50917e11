/*
 * Shows a waiting screen while the player is queued for a colosseum teleport, and lets them
 * cancel. A ColosseumTeleportPageModel is bound as data context. Its State, WaitPersons and
 * CanCancel values are pushed into the texts, the status group and the cancel button, both on
 * binding and on each property change. Binding also subscribes the cancel button and the model's
 * FinishedTeleport stream, then starts the model's polling. Cancelling runs a coroutine that waits
 * for the model's cancel call and then navigates back. A finished teleport navigates to the
 * "Field" transition key.
 */
using Belsavio.Models;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Timer;
using SystemAsync;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using System;
using System.Collections;
using System.Linq;
using System.Threading;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using TaskNavigation.Behaviours;
using TaskStateMachine;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.ColosseumTeleport
{
    [DataContextType(typeof(ColosseumTeleportPageModel))]
    public class ColosseumTeleportPage : PageViewBase<MainScene>, IComposite, IDataContextType, IAssetConsumer
    {
        #region SerializeField
        [SerializeField]
        public RawImage _backgroundImage;

        [SerializeField]
        public Text _statusHeadetText;

        [SerializeField]
        public GameObject _statusGroup;

        [SerializeField]
        public Text _statusLabelText;

        [SerializeField]
        public Text _statusValueText;

        [SerializeField]
        CommonButton _cancelButton;
        #endregion

        Type IDataContextType.DataContextType => typeof(ColosseumTeleportPageModel);

        /// <summary>
        /// A direct cast, so a data context of another type throws rather than yielding null; a
        /// null context gives null.
        /// </summary>
        public ColosseumTeleportPageModel ViewModel => (ColosseumTeleportPageModel)DataContext;

        /// <summary>
        /// Wires the view to whatever model is the data context, both now and on later changes;
        /// StartInternal calls it before the button label and background are set.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // Because of this early return, the `is null ? default` branches below always take
                // the ViewModel side here.
                if (ViewModel == null)
                    return;
                SetBindingThis(ViewModel);
                SetState(ViewModel is null ? default : ViewModel.State);
                SetWaitPersons(ViewModel is null ? default : ViewModel.WaitPersons);
                SetCanCancel(ViewModel is null ? default : ViewModel.CanCancel);
            });

            // These cases are matched against the names the page model raises through its static
            // PropertyChangedEventArgs, so renaming a property there requires changing the string
            // here.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "State":
                        SetState(ViewModel is null ? default : ViewModel.State);
                        break;

                    case "WaitPersons":
                        SetWaitPersons(ViewModel is null ? default : ViewModel.WaitPersons);
                        break;

                    case "CanCancel":
                        SetCanCancel(ViewModel is null ? default : ViewModel.CanCancel);
                        break;

                    // Navigation on a finished teleport is driven by the FinishedTeleport
                    // subscription made in SetBindingThis, not by this property name.
                    case "FinishedTeleport":
                        break;
                }
            });

            // Handles a data context that was already assigned before these subscriptions existed,
            // so the first model is still bound and drawn.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetState(ViewModel is null ? default : ViewModel.State);
                SetWaitPersons(ViewModel is null ? default : ViewModel.WaitPersons);
                SetCanCancel(ViewModel is null ? default : ViewModel.CanCancel);
            }
        }

        protected override void StartInternal()
        {
            OnStart();

            _cancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel;

            // The background loads asynchronously and is not awaited, so the page starts before
            // the texture appears.
            _backgroundImage.SetPageBackgroundTextureAsync(this.GetAssetManager(), 47).FireAndForget();
        }

        /// <summary>
        /// 瞬間移動中状態への遷移を制御する
        /// </summary>
        void SetBindingThis(ColosseumTeleportPageModel value)
        {
            // The click and finish subscriptions are held in the data context's disposables, tying
            // their lifetime to the bound model rather than the page.
            DataContextDisposables.Add(new IDisposable[]
            {
                _cancelButton.Click.Subscribe(_ =>
                {
                    // The cancel coroutine throws if the model no longer allows cancelling;
                    // nothing here checks CanCancel first.
                    TaskHelper.StartCoroutine(CancelIterator(value), null).FireAndForget();
                }),
                value.FinishedTeleport.Subscribe(_ =>
                {
                    NavigateTo(new TransitionKey("Field"));
                }),
            });

            // Each binding starts polling again, so binding the same model twice starts a second
            // Prepare-then-poll sequence.
            value.StartPolling(SynchronizationContext);
        }

        /// <summary>
        /// The status group (label plus person count) is visible only in the two waiting states.
        /// Joining reuses the Teleporting header and Returned reuses the Returning header. None
        /// only hides the group and leaves the previous header text in place.
        /// </summary>
        void SetState(ColosseumStateForUser value)
        {
            switch (value)
            {
                case ColosseumStateForUser.None:
                    _statusGroup.SetActive(false);
                    break;

                case ColosseumStateForUser.WaitingForTeleport:
                    _statusHeadetText.text = I2.Loc.ScriptLocalization.TermDefinition_ColosseumTeleportPage.WaitingForTeleport;
                    _statusLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_ColosseumTeleportPage.WaitingPrefixForTeleport;
                    _statusGroup.SetActive(true);
                    break;

                case ColosseumStateForUser.Teleporting:
                    _statusHeadetText.text = I2.Loc.ScriptLocalization.TermDefinition_ColosseumTeleportPage.Teleporting;
                    _statusGroup.SetActive(false);
                    break;

                case ColosseumStateForUser.Joining:
                    _statusHeadetText.text = I2.Loc.ScriptLocalization.TermDefinition_ColosseumTeleportPage.Teleporting;
                    _statusGroup.SetActive(false);
                    break;

                case ColosseumStateForUser.WaitingForReturn:
                    _statusHeadetText.text = I2.Loc.ScriptLocalization.TermDefinition_ColosseumTeleportPage.WaitingForReturn;
                    _statusLabelText.text = I2.Loc.ScriptLocalization.TermDefinition_ColosseumTeleportPage.WaitingPrefixForReturn;
                    _statusGroup.SetActive(true);
                    break;

                case ColosseumStateForUser.Returning:
                    _statusHeadetText.text = I2.Loc.ScriptLocalization.TermDefinition_ColosseumTeleportPage.Returning;
                    _statusGroup.SetActive(false);
                    break;

                case ColosseumStateForUser.Returned:
                    _statusHeadetText.text = I2.Loc.ScriptLocalization.TermDefinition_ColosseumTeleportPage.Returning;
                    _statusGroup.SetActive(false);
                    break;
            }
        }

        void SetWaitPersons(ColosseumTeleportPageModel.WaitPersonsPair value)
        {
            // BeforeMe counts the people ahead, so adding 1 gives the player's own position:
            // BeforeMe 2 and All 10 are formatted as position 3 of 10.
            _statusValueText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_ColosseumTeleportPage.WaitingPersonsFormat, value.BeforeMe + 1, value.All);
        }

        void SetCanCancel(bool value)
        {
            _cancelButton.gameObject.SetActive(value);
        }

        /// <summary>
        /// Runs through TaskHelper.StartCoroutine. Yielding the task suspends the coroutine until
        /// cancellation is handled, and only then does the page navigate back.
        /// </summary>
        public IEnumerator CancelIterator(ColosseumTeleportPageModel vm)
        {
            if (!vm.CanCancel)
            {
                throw new Exception("キャンセルできませんでした");
            }
            var cancelTask = vm.CancelAsync(CancellationToken.None, SynchronizationContext);
            yield return cancelTask;
            NavigateTo(TransitionKey.PageBack);
        }
    }
}
