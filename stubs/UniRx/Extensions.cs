// Stand-in for the UniRx library: what it adds to System.Reactive for the engine (AddTo, UI events as observables, frame delays, AsUnitObservable).
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UniRx
{
    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            gameObject.OnDestroyAsObservable().Subscribe(_ => disposable.Dispose());
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable => disposable.AddTo(component.gameObject);
    }

    public static class UnityEventExtensions
    {
        public static IObservable<Unit> AsObservable(this UnityEvent unityEvent) => Observable.Create<Unit>(o =>
        {
            UnityAction call = () => o.OnNext(Unit.Default);
            unityEvent.AddListener(call);
            return () => unityEvent.RemoveListener(call);
        });

        public static IObservable<T> AsObservable<T>(this UnityEvent<T> unityEvent) => Observable.Create<T>(o =>
        {
            UnityAction<T> call = o.OnNext;
            unityEvent.AddListener(call);
            return () => unityEvent.RemoveListener(call);
        });
    }

    public static class ObservableExtensions
    {
        public static IObservable<Unit> AsUnitObservable<T>(this IObservable<T> source) => source.Select(_ => Unit.Default);
    }

    public static class UnityUIComponentExtensions
    {
        public static IObservable<Unit> OnClickAsObservable(this Button button) => button.onClick.AsObservable();
        /// <summary>
        /// Only later changes come through here, unlike UniRx, which first emits the toggle's
        /// current isOn on subscribe.
        /// </summary>
        public static IObservable<bool> OnValueChangedAsObservable(this Toggle toggle) => toggle.onValueChanged.AsObservable();
        /// <summary>
        /// Only later changes come through here, unlike UniRx, which first emits the slider's
        /// current value on subscribe.
        /// </summary>
        public static IObservable<float> OnValueChangedAsObservable(this Slider slider) => slider.onValueChanged.AsObservable();
        /// <summary>
        /// Only later changes come through here, unlike UniRx, which first emits the field's
        /// current text on subscribe.
        /// </summary>
        public static IObservable<string> OnValueChangedAsObservable(this InputField inputField) => inputField.onValueChanged.AsObservable();
        public static IObservable<string> OnEndEditAsObservable(this InputField inputField) => inputField.onEndEdit.AsObservable();
        public static IObservable<Vector2> OnValueChangedAsObservable(this ScrollRect scrollRect) => scrollRect.onValueChanged.AsObservable();
    }

    public static class FrameExtensions
    {
        /// <summary>Each value is passed on frameCount frames of the engine's loop after it came.</summary>
        public static IObservable<T> DelayFrame<T>(this IObservable<T> source, int frameCount) =>
            source.SelectMany(x => FrameTicker.Frames().Skip(frameCount - 1).Take(1).Select(_ => x));

        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source) => source.ObserveOn(PlayerLoop.MainThread);
    }
}
