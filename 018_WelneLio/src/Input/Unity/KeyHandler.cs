/*
 * Turns the release of a keyboard key into an observable event. Update is driven as an IUpdatable,
 * checks GetKeyUp and pushes a value to KeyUp subscribers.
 */
using System;
using System.Reactive.Subjects;
using UnityEngine;

namespace WelneLio.Input.Unity
{
    public class KeyHandler 
        : IUpdatable
        , IDisposable
    {
        public IObservable<Null> KeyUp { get { return _keyUp; } }

        public bool IsDisposed { get; set; }

        readonly KeyCode _code;
        readonly Func<bool> _accepts;

        Subject<Null> _keyUp = new Subject<Null>();

        public KeyHandler(KeyCode code, Func<bool> accepts)
        {
            _code = code;
            _accepts = accepts;
        }

        public void Update()
        {
            // Fires only on the release frame, only with subscribers, and only if accepts returns
            // true; accepts is not evaluated without observers.
            if (UnityEngine.Input.GetKeyUp(_code) && _keyUp.HasObservers && _accepts())
            {
                _keyUp.OnNext(null);
            }
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
