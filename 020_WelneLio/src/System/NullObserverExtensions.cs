namespace System
{
    /// <summary>
    /// A Null observer is signalled without a value: OnNext() sends the only value Null can hold.
    /// </summary>
    public static class NullObserverExtensions
    {
        public static void OnNext(this IObserver<Null> observer)
        {
            observer.OnNext(null);
        }
    }
}
