/*
 * Wraps another resource provider and writes a Unity log line when each load begins and when it
 * ends, then defers to the base filter behaviour.
 */
using System.Threading.Tasks;
using UnityEngine;

namespace WelneLio.Resource.Unity
{
    public class DebugResourceProvider : FilterResourceProvider
    {
        public string Format { get; }
        /// <summary>
        /// The default format puts the stage name in {0} and the path in {1}, e.g. "BeginLoad:
        /// Path=ui/title".
        /// </summary>
        public DebugResourceProvider(IResourceProvider provider)
            : this(provider, "{0}: Path={1}")
        {
        }

        /// <summary>
        /// A custom format receives the same two arguments: stage name, then path.
        /// </summary>
        public DebugResourceProvider(IResourceProvider provider, string format)
            : base(provider)
        {
            Format = format;
        }

        protected override Task BeginLoad(string path)
        {
            global::UnityEngine.Debug.Log(string.Format(Format, "BeginLoad", path));
            return base.BeginLoad(path);
        }

        protected override Task<T> EndLoad<T>(string path, T result)
        {
            global::UnityEngine.Debug.Log(string.Format(Format, "EndLoad", path));
            return base.EndLoad<T>(path, result);
        }
    }
}
