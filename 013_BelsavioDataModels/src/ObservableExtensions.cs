using System;
using System.Reactive.Linq;

namespace Belsavio.DataModels
{
	internal static class ObservableExtensions
	{
		/// <summary>
		/// Emits the factory's value first, computed anew for each subscriber, then the source.
		/// </summary>
		internal static IObservable<T> StartWith<T>(this IObservable<T> source, Func<T> valueFactory)
			=> Observable.Defer(() => Observable.Return(valueFactory())).Concat(source);
	}
}
