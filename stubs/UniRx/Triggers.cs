// Stand-in for the UniRx library: trigger components that turn the engine's messages into observables.
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UniRx.Triggers
{
    public class ObservableDestroyTrigger : MonoBehaviour
    {
        readonly AsyncSubject<Unit> _destroyed = new AsyncSubject<Unit>();
        public bool IsDestroyed { get; private set; }
        void OnDestroy()
        {
            IsDestroyed = true;
            _destroyed.OnNext(Unit.Default);
            _destroyed.OnCompleted();
        }
        public IObservable<Unit> OnDestroyAsObservable() => _destroyed;
    }

    /// <summary>
    /// Its subject never completes, even when the object is destroyed, unlike UniRx, whose trigger
    /// streams complete on destroy.
    /// </summary>
    public class ObservableEnableTrigger : MonoBehaviour
    {
        readonly Subject<Unit> _disabled = new Subject<Unit>();
        void OnDisable() => _disabled.OnNext(Unit.Default);
        public IObservable<Unit> OnDisableAsObservable() => _disabled;
    }

    /// <summary>
    /// Its subject never completes, even when the object is destroyed, unlike UniRx, whose trigger
    /// streams complete on destroy.
    /// </summary>
    public class ObservableUpdateTrigger : MonoBehaviour
    {
        readonly Subject<Unit> _update = new Subject<Unit>();
        void Update() => _update.OnNext(Unit.Default);
        public IObservable<Unit> UpdateAsObservable() => _update;
    }

    public class ObservableRectTransformTrigger : MonoBehaviour
    {
        readonly Subject<Unit> _changed = new Subject<Unit>();
        void OnRectTransformDimensionsChange() => _changed.OnNext(Unit.Default);
        public IObservable<Unit> OnRectTransformDimensionsChangeAsObservable() => _changed;
    }

    /// <summary>
    /// None of these subjects completes when the object is destroyed, unlike UniRx, whose trigger
    /// streams complete on destroy.
    /// </summary>
    public class ObservableEventTrigger : MonoBehaviour, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler,
        IBeginDragHandler, IEndDragHandler, IInitializePotentialDragHandler
    {
        readonly Subject<PointerEventData> _click = new Subject<PointerEventData>(), _enter = new Subject<PointerEventData>(),
            _exit = new Subject<PointerEventData>(), _beginDrag = new Subject<PointerEventData>(),
            _endDrag = new Subject<PointerEventData>(), _potentialDrag = new Subject<PointerEventData>();
        public void OnPointerClick(PointerEventData e) => _click.OnNext(e);
        public void OnPointerEnter(PointerEventData e) => _enter.OnNext(e);
        public void OnPointerExit(PointerEventData e) => _exit.OnNext(e);
        public void OnBeginDrag(PointerEventData e) => _beginDrag.OnNext(e);
        public void OnEndDrag(PointerEventData e) => _endDrag.OnNext(e);
        public void OnInitializePotentialDrag(PointerEventData e) => _potentialDrag.OnNext(e);
        public IObservable<PointerEventData> OnPointerClickAsObservable() => _click;
        public IObservable<PointerEventData> OnPointerEnterAsObservable() => _enter;
        public IObservable<PointerEventData> OnPointerExitAsObservable() => _exit;
        public IObservable<PointerEventData> OnBeginDragAsObservable() => _beginDrag;
        public IObservable<PointerEventData> OnEndDragAsObservable() => _endDrag;
        public IObservable<PointerEventData> OnInitializePotentialDragAsObservable() => _potentialDrag;
    }

    public class ObservableStateMachineTrigger : StateMachineBehaviour
    {
        public class OnStateInfo
        {
            public OnStateInfo(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
            {
                Animator = animator;
                StateInfo = stateInfo;
                LayerIndex = layerIndex;
            }
            public Animator Animator { get; }
            public AnimatorStateInfo StateInfo { get; }
            public int LayerIndex { get; }
        }

        readonly Subject<OnStateInfo> _enter = new Subject<OnStateInfo>(), _exit = new Subject<OnStateInfo>();
        public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) => _enter.OnNext(new OnStateInfo(animator, stateInfo, layerIndex));
        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) => _exit.OnNext(new OnStateInfo(animator, stateInfo, layerIndex));
        public IObservable<OnStateInfo> OnStateEnterAsObservable() => _enter;
        public IObservable<OnStateInfo> OnStateExitAsObservable() => _exit;
    }

    /// <summary>Ticks once per frame of the engine's loop.</summary>
    internal class FrameTicker : MonoBehaviour
    {
        static FrameTicker _instance;
        readonly Subject<Unit> _frames = new Subject<Unit>();
        void Update() => _frames.OnNext(Unit.Default);

        internal static IObservable<Unit> Frames()
        {
            if (_instance == null)
            {
                _instance = new GameObject("FrameTicker").AddComponent<FrameTicker>();
                DontDestroyOnLoad(_instance);
            }
            return _instance._frames;
        }
    }

    public static class ObservableTriggerExtensions
    {
        static T Trigger<T>(GameObject go) where T : Component => go.GetComponent<T>() ?? go.AddComponent<T>();

        public static IObservable<Unit> OnDestroyAsObservable(this GameObject gameObject)
        {
            if (gameObject == null) return Observable.Return(Unit.Default);
            return Trigger<ObservableDestroyTrigger>(gameObject).OnDestroyAsObservable();
        }
        public static IObservable<Unit> OnDestroyAsObservable(this Component component) =>
            component == null ? Observable.Return(Unit.Default) : component.gameObject.OnDestroyAsObservable();
        public static IObservable<Unit> OnDisableAsObservable(this Component component) => Trigger<ObservableEnableTrigger>(component.gameObject).OnDisableAsObservable();
        public static IObservable<Unit> UpdateAsObservable(this Component component) => Trigger<ObservableUpdateTrigger>(component.gameObject).UpdateAsObservable();
        public static IObservable<Unit> OnRectTransformDimensionsChangeAsObservable(this Component component) =>
            Trigger<ObservableRectTransformTrigger>(component.gameObject).OnRectTransformDimensionsChangeAsObservable();
        public static IObservable<PointerEventData> OnPointerClickAsObservable(this Component component) => Trigger<ObservableEventTrigger>(component.gameObject).OnPointerClickAsObservable();
        public static IObservable<PointerEventData> OnPointerEnterAsObservable(this Component component) => Trigger<ObservableEventTrigger>(component.gameObject).OnPointerEnterAsObservable();
        public static IObservable<PointerEventData> OnPointerExitAsObservable(this Component component) => Trigger<ObservableEventTrigger>(component.gameObject).OnPointerExitAsObservable();
        public static IObservable<PointerEventData> OnBeginDragAsObservable(this Component component) => Trigger<ObservableEventTrigger>(component.gameObject).OnBeginDragAsObservable();
        public static IObservable<PointerEventData> OnEndDragAsObservable(this Component component) => Trigger<ObservableEventTrigger>(component.gameObject).OnEndDragAsObservable();
        public static IObservable<PointerEventData> OnInitializePotentialDragAsObservable(this Component component) =>
            Trigger<ObservableEventTrigger>(component.gameObject).OnInitializePotentialDragAsObservable();
    }
}
