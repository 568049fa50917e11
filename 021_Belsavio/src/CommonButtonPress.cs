using System;
using System.Reactive.Subjects;
using WelneLio.UI.Controls.BindingTarget;

namespace Belsavio
{
	partial class CommonButton
	{
		readonly Subject<EventPattern<PressEventArgs>> _Press = new Subject<EventPattern<PressEventArgs>>();

		/// <summary>
		/// Raised when the left button goes down on the button and when it comes up again.
		/// </summary>
		public IObservable<EventPattern<PressEventArgs>> Press => _Press;
	}

	public class PressEventArgs : EventArgs
	{
		public PressEventArgs(bool isPressed)
		{
			IsPressed = isPressed;
		}

		public bool IsPressed { get; }
	}

	static class PressEventExtensions
	{
		public static void OnNext(this IObserver<EventPattern<PressEventArgs>> observer, object sender, bool isPressed)
		{
			observer.OnNext(new EventPattern<PressEventArgs>(sender, new PressEventArgs(isPressed)));
		}
	}
}
