using System;
using WelneLio.Common.Internal;

namespace WelneLio.Common
{
    /// <summary>
    /// Provides common delegates.
    /// </summary>
    public static class CommonDelegates
    {
        /// <summary>
        /// An extension method bound to a null receiver produces a parameterless delegate. It is
        /// created once, so callers can reuse it and compare it by reference.
        /// </summary>
        static CommonDelegates()
        {
            Empty = ((object)null).Empty;
        }

        /// <summary>
        /// A delegate that does nothing.
        /// </summary>
        public static readonly Action Empty;
    }

    /// <summary>
    /// Provides common delegates with specific typed arguments.
    /// </summary>
    /// <typeparam name="T">The delegate arguments types.</typeparam>
    public static class CommonDelegates<T>
    {
        static CommonDelegates()
        {
            // Each closed type T gets its own static constructor, so there is exactly one cached
            // Id and Empty per T.
            Id = ((object)null).Id<T>;
            Empty = ((object)null).Empty<T>;
        }

        /// <summary>
        /// A delegate that returns the argument as the same as the argument.
        /// </summary>
        public static readonly Func<T, T> Id;

        /// <summary>
        /// A delegate that does nothing.
        /// </summary>
        public static readonly Action<T> Empty;
    }
}
namespace WelneLio.Common.Internal
{
    /// <summary>
    /// The object parameter exists only so these methods can be bound as delegates with a null
    /// target.
    /// </summary>
    internal static class Currying
    {
        internal static void Empty(this object a) { }

        internal static void Empty<T>(this object a, T x) { }

        internal static T Id<T>(this object a, T x) => x;
    }
}
