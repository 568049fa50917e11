/*
 * Turns the release of a mouse button, given by its Unity index, into an observable event. Update
 * checks GetMouseButtonUp each frame and notifies MouseUp subscribers.
 */
using System;
using System.Reactive.Subjects;
using UnityEngine;

namespace WelneLio.Input.Unity
{
    public class MouseButtonHandler 
        : IUpdatable
        , IDisposable
    {
        public IObservable<Null> MouseUp { get { return _mouseUp; } }

        public bool IsDisposed { get; set; }

        readonly int _button;
        readonly Func<bool> _accepts;

        Subject<Null> _mouseUp = new Subject<Null>();

        public MouseButtonHandler(int button, Func<bool> accepts)
        {
            _button = button;
            _accepts = accepts;
        }

        public void Update()
        {
            // Fires only on the release frame, only with subscribers, and only when accepts
            // returns true, with accepts evaluated last.
            if (UnityEngine.Input.GetMouseButtonUp(_button) && _mouseUp.HasObservers && _accepts())
            {
                _mouseUp.OnNext(null);
            }
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
