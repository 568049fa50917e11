/*
 * Typed wrappers around native pointers for MRS connections and servers. Keeping them as separate
 * types stops a server pointer from being passed where a connection is expected.
 */
using System;

namespace LibMrs
{
    public readonly struct ConnectionHandle
    {
        internal readonly IntPtr Value;

        internal ConnectionHandle(IntPtr value) => Value = value;

        /// <summary>
        /// A zero pointer marks the handle as invalid, so default(ConnectionHandle) is invalid too.
        /// </summary>
        public bool IsInvalid => Value == IntPtr.Zero;

        /// <summary>
        /// Prints the raw pointer value as a number.
        /// </summary>
        public override string ToString() => Value.ToString();
    }

    public readonly struct ServerHandle
    {
        internal readonly IntPtr Value;

        internal ServerHandle(IntPtr value) => Value = value;

        public bool IsInvalid => Value == IntPtr.Zero;

        public override string ToString() => Value.ToString();
    }

    /// <summary>
    /// Keeps a delegate given to the library from being collected.
    /// </summary>
    internal readonly struct ReferenceHolder
    {
        readonly object _target;

        public ReferenceHolder(object target) => _target = target;
    }
}
