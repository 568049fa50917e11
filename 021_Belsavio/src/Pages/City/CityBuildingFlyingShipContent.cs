/*
 * Drives the flying ship building's animator from the expedition state held by
 * CityBuildingFlyingShipContentModel. StartInternal runs the base start and then OnStart. OnStart
 * binds the current view model right away and again on every data context change. Binding feeds
 * the expeditioner job to the reminder-time content. It also subscribes to two events: the
 * building object load, and the expeditioner job holder's changes. When the building loads, one
 * trigger is chosen: arrival, departure or absence. When an expedition job is set while an arrival
 * is pending, the arrival plays. The arrival hides the notification. It first waits for any
 * running departure state to exit, then waits for the arrival state to exit before showing the
 * notification again.
 */
using Belsavio;
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Models;
using System.Collections;
using System.Threading;
using System.Reactive.Linq;
using UniRx.Triggers;
using WelneLio.Inventories;
using UnityEngine;
using System;
using System.Collections.Generic;
using WelneLio.UI.Controls;
using System.Linq.Expressions;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.City
{
	[DataContextType(typeof(CityBuildingFlyingShipContentModel))]
	public class CityBuildingFlyingShipContent : CityBuildingContentBase, IDataContextType
	{
        /// <summary>
        /// Member names are passed through ToString as animator trigger names and as state names.
        /// Renaming a member therefore breaks the match with the animator controller.
        /// </summary>
        private enum AnimationTriggerType
        {
            FlyingShipAbsence,
            FlyingShipDeparture,
            FlyingShipArrival
        }

        /// <summary>
        /// Receives the view model's ExpeditionerRelatedJob as its DataContext, which can be null
        /// when the holder is empty.
        /// </summary>
        [SerializeField]
        protected ContentControl _expeditionJobReminderTimeContent;

        /// <summary>
        /// Stays null until the building object loads. ShowArrivalAnimationIterator uses it without
        /// a check, so callers must have it set first.
        /// </summary>
        private Animator _animator;

        public CityBuildingFlyingShipContent()
            : base()
        {
        
        }

        #region Public Properties

        Type IDataContextType.DataContextType 
        {
            get
            {
                return typeof(CityBuildingFlyingShipContentModel);
            }
        }

        public CityBuildingFlyingShipContentModel ViewModel
        {
            get { return (CityBuildingFlyingShipContentModel)DataContext; }
        }

        #endregion Public Properties

        #region Events Handling
        /// <summary>
        /// The immediate bind at the end covers a data context that is already set before start.
        /// The subscription covers contexts assigned later.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A cleared data context binds nothing and leaves the reminder content as it was.
                if (ViewModel == null) {return;}

                SetBindingThis(ViewModel);
                SetExpeditionerRelatedJob(ViewModel == null ? null : ViewModel.ExpeditionerRelatedJob);
            });

            // Only ExpeditionerRelatedJob does work; every other listed name is ignored. The model
            // raises that name whenever the job holder changes.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                var name = value.EventArgs.PropertyName;
                switch (name)
                {
                    case "ExpeditionerRelatedJobs":
                        break;
                    case "ExpeditionerRelatedJob":
                        SetExpeditionerRelatedJob(ViewModel == null ? null : ViewModel.ExpeditionerRelatedJob);
                        break;
                    case "ShouldShowDepartureAnimation":
                        break;
                    case "ShouldShowArrivalAnimation":
                        break;
                    case "HasExpeditionJob":
                        break;
                    case "AssetName":
                        break;
                    case "Grade":
                        break;
                    case "Outline":
                        break;
                    case "AnimationState":
                        break;
                    case "WarState":
                        break;
                    case "ShowHeroCapturingAnimation":
                        break;
                    case "Notification":
                        break;
                    case "Mode":
                        break;
                    case "PlaceId":
                        break;
                    case "IsInside":
                        break;
                    case "CanMoveBuilding":
                        break;
                    case "Position":
                        break;
                    case "IsSelected":
                        break;
                    case "JobShorteningAbility":
                        break;
                    case "RelatedJob":
                        break;
                    case "Order":
                        break;
                    case "PostWarEffectSize":
                        break;
                }
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetExpeditionerRelatedJob(ViewModel == null ? null : ViewModel.ExpeditionerRelatedJob);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        /// <summary>
        /// Both subscriptions go into DataContextDisposables and share that collection's lifetime.
        /// Each event starts a coroutine through TaskHelper and does not wait for it, so the event
        /// handler returns at once.
        /// </summary>
        private void SetBindingThis(CityBuildingFlyingShipContentModel value)
        {
            DataContextDisposables.Add(BuildingObjectLoaded.Subscribe(x => TaskHelper.StartCoroutine(OnBuildingLoadedIterator(x, value), null).FireAndForget()));
            DataContextDisposables.Add(value.ExpeditionerRelatedJobs.Changed.Subscribe(x => TaskHelper.StartCoroutine(OnExpeditionJobChangedIterator(x, value), null).FireAndForget()));
        }

        private void SetExpeditionerRelatedJob(JobContentModel value)
        {
            _expeditionJobReminderTimeContent.DataContext = value;
        }

        /// <summary>
        /// Ignores every action other than Set, such as an item being removed from the holder.
        /// </summary>
        private IEnumerator OnExpeditionJobChangedIterator(IInventoryItemChangedArg<JobContentModel> args, CityBuildingFlyingShipContentModel model)
        { 
            var action = args.Action;
            if (action != InventoryItemChangedAction.Set)
            {
                yield break;
            }

            // Requires both a pending arrival and an expedition-type job, so other jobs arriving
            // in the holder never trigger the animation.
            // Before the building object loads there is no animator; the load handler plays the
            // pending arrival then.
            if (_animator != null && model.ShouldShowArrivalAnimation == true &&
                    args.Item.Job.Discriminator == JobType.Expedition)
            {
                yield return ShowArrivalAnimationIterator(model, CancelOnDestroy);
            }
        }

        /// <summary>
        /// Takes the Animator from the loaded object and chooses one case in priority order. A
        /// pending arrival wins over a pending departure, which wins over an active expedition job.
        /// If none of these holds, no trigger is set.
        /// </summary>
        private IEnumerator OnBuildingLoadedIterator(GameObject buildingObject, CityBuildingFlyingShipContentModel model)
        {
            _animator = buildingObject.GetComponent<Animator>();

            if (model.ShouldShowArrivalAnimation)
            {
                yield return ShowArrivalAnimationIterator(model, CancelOnDestroy);
            }
            else if (model.ShouldShowDepartureAnimation)
            {
                _animator.SetTrigger(AnimationTriggerType.FlyingShipDeparture.ToString()); //비행체 출발
                // Recorded right after setting the trigger, without waiting for the animation.
                model.ReadDepartureAnimation();
            }
            else if (model.HasExpeditionJob)
            {
                _animator.SetTrigger(AnimationTriggerType.FlyingShipAbsence.ToString()); //비행체 부재중
            }
        }

        /// <summary>
        /// While the current layer 0 state is the departure state, the arrival waits for that state
        /// to exit. Only then is the arrival trigger set. Both waits end early through ct, which is
        /// CancelOnDestroy at every call site.
        /// </summary>
        private IEnumerator ShowArrivalAnimationIterator(CityBuildingFlyingShipContentModel model, CancellationToken ct)
        {
            // 도착 시 애니멩션 동안 도착 알리미는 숨김
            _notificationContent.gameObject.SetActive(false);

            // Checks layer 0 only. If the departure state has already finished, the arrival
            // trigger is set immediately.
            if (_animator.GetCurrentAnimatorStateInfo(0).IsName(AnimationTriggerType.FlyingShipDeparture.ToString()))
            {
                //기존 비행선은 출발 애니메이션 수행 완료 후
                var departureStateMachineTrigger = _animator.GetBehaviour<ObservableStateMachineTrigger>();
                // The filter takes the first exit of a state named like the departure trigger, and
                // ignores exits of other states from the same behaviour.
                var behaviourTask = departureStateMachineTrigger.OnStateExitAsObservable()
                                        .Where(x => x.StateInfo.IsName(AnimationTriggerType.FlyingShipDeparture.ToString()))
                                        .ToFirstTask(ct);
                yield return behaviourTask;
            }

            // The same string is used to set the trigger and to filter the state exit. The arrival
            // state must therefore carry the trigger's name, or the wait below never finishes.
            var triggerName = AnimationTriggerType.FlyingShipArrival.ToString();
            _animator.SetTrigger(triggerName); //비행체 도착
            // Marked as read as soon as the trigger is set, before the animation ends.
            model.ReadArrivalAnimation();

            // 애니맹션 동안 도착 알리미는 숨김
            var stateMachineTrigger = _animator.GetBehaviour<ObservableStateMachineTrigger>();
            var task = stateMachineTrigger.OnStateExitAsObservable()
                                    .Where(x => x.StateInfo.IsName(triggerName))
                                    .ToFirstTask(ct);
            yield return task;

            // Reached only after the arrival state exits. If the coroutine stops earlier,
            // OnDisableInternal restores the notification.
            _notificationContent.gameObject.SetActive(true);
        }

        /// <summary>
        /// Turns the notification back on in case the object is disabled while the arrival
        /// animation had hidden it.
        /// </summary>
        protected override void OnDisableInternal()
        {
            base.OnDisableInternal();
            _notificationContent.gameObject.SetActive(true);
        }
        #endregion Events Handling
    }
}
