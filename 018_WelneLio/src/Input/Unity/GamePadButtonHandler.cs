/*
 * Turns a Unity input button press into an observable event. Update is driven as an IUpdatable,
 * checks GetButtonDown and pushes a value to ButtonDown subscribers.
 */
using System;
using System.Reactive.Subjects;
using UnityEngine;

namespace WelneLio.Input.Unity
{
    public class GamePadButtonHandler 
        : IUpdatable
        , IDisposable
    {
        public IObservable<Null> ButtonDown { get { return _buttonDown; } }

        public bool IsDisposed { get; set; }

        readonly string buttonName;
        readonly Func<bool> _accepts;

        Subject<Null> _buttonDown = new Subject<Null>();

        public GamePadButtonHandler(string buttonName, Func<bool> accepts)
        {
            this.buttonName = buttonName;
            _accepts = accepts;
        }

        public void Update()
        {
            // Fires only on the frame the button goes down, only when there are subscribers, and
            // only if accepts returns true; accepts is not called when nobody listens.
            if (UnityEngine.Input.GetButtonDown(buttonName) && _buttonDown.HasObservers && _accepts())
            {
                _buttonDown.OnNext(null);
            }
        }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
