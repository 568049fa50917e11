using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// A view event (a click): the view that raised it.
    /// </summary>
    public class ViewEventPattern
    {
        public ViewEventPattern(object sender)
        {
            Sender = sender;
        }

        public object Sender { get; }
    }

    /// <summary>
    /// The item of an items control that an event (a click) came from.
    /// </summary>
    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }

    /// <summary>
    /// An item event: the item's view as sender and the item.
    /// </summary>
    public class ItemEventPattern : BindingTarget.EventPattern<ItemEventArgs>
    {
        public ItemEventPattern(object sender, object item) : base(sender, new ItemEventArgs(item)) { }
    }

    public class PressEventArgs : EventArgs
    {
        public PressEventArgs(bool isPressed)
        {
            IsPressed = isPressed;
        }

        public bool IsPressed { get; }
    }

    /// <summary>
    /// A pointer going down (pressed) or up on a view.
    /// </summary>
    public class PressEventPattern : BindingTarget.EventPattern<PressEventArgs>
    {
        public PressEventPattern(object sender, bool isPressed) : base(sender, new PressEventArgs(isPressed)) { }
    }

    /// <summary>
    /// A view that hands a result to whoever listens to its click.
    /// </summary>
    public interface IViewResult<out T>
    {
        T Result { get; }
    }

    public static class ViewEventExtensions
    {
        /// <summary>Raises a view event with the given sender.</summary>
        public static void OnNext(this IObserver<ViewEventPattern> observer, object sender)
        {
            observer.OnNext(new ViewEventPattern(sender));
        }

        public static void OnNext(this IObserver<PressEventPattern> observer, object sender, bool isPressed)
        {
            observer.OnNext(new PressEventPattern(sender, isPressed));
        }

        /// <summary>
        /// The results of the clicks of the view (or of the views it holds) whose sender gives a result of T.
        /// </summary>
        public static IObservable<T> ViewResultAsObservable<T>(this CommonView view)
        {
            return view.Click.Select(x => x.Sender).OfType<IViewResult<T>>().Select(x => x.Result);
        }

        public static IDisposable SubscribeResult<T>(this CommonView view, Action<T> onResult)
        {
            return view.ViewResultAsObservable<T>().Subscribe(onResult);
        }

        public static IDisposable SubscribeResult<T>(this CommonView view, Func<T, Task> onResult)
        {
            return view.ViewResultAsObservable<T>().Subscribe(x => onResult(x));
        }
    }
}
