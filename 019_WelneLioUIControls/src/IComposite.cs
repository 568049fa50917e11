using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using UnityEngine;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// A view that is a node of the view tree: values set in its data bag are seen by the views below it.
    /// </summary>
    public interface IComposite
    {
        /// <summary>The values this composite holds, by key (a type's full name when set by type).</summary>
        Dictionary<string, object> DataBag
        {
            get
            {
                var gameObject = ((Component)this).gameObject;
                return (gameObject.GetComponent<DataBag>() ?? gameObject.AddComponent<DataBag>()).Values;
            }
        }

        /// <summary>The composites on the nearest parent that has any.</summary>
        IEnumerable<IComposite> Parents
        {
            get
            {
                for (var parent = ((Component)this).transform.parent; parent != null; parent = parent.parent)
                {
                    var parents = parent.GetComponents<IComposite>().ToArray();
                    if (parents.Any())
                        return parents;
                }
                return Enumerable.Empty<IComposite>();
            }
        }
    }

    /// <summary>
    /// The values a composite holds for the views below it, by type or by key.
    /// </summary>
    public class DataBag : MonoBehaviour
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();
    }

    /// <summary>
    /// Marks the scene's root element, whose composites are the last parents of every view.
    /// </summary>
    public class FrameworkRootElement : MonoBehaviour
    {
    }

    public static class CompositeExtensions
    {
        /// <summary>
        /// The value set on this view or on its nearest parent that holds one; default when none does.
        /// </summary>
        public static T GetDataBagValue<T>(this IComposite composite) => GetDataBagValue<T>(composite, typeof(T).FullName);

        public static T GetDataBagValue<T>(this IComposite composite, string key)
        {
            if (composite.DataBag.TryGetValue(key, out var value))
                return (T)value;
            foreach (var parent in composite.Parents)
            {
                var found = parent.GetDataBagValue<object>(key);
                if (found != null)
                    return (T)found;
            }
            return default(T);
        }

        /// <summary>
        /// Sets the value on this view; disposing the result removes it again.
        /// </summary>
        public static IDisposable SetDataBagValue<T>(this IComposite composite, T value) => SetDataBagValue(composite, typeof(T).FullName, value);

        public static IDisposable SetDataBagValue<T>(this IComposite composite, string key, T value)
        {
            var bag = composite.DataBag;
            bag[key] = value;
            return Disposable.Create(() =>
            {
                if (bag.TryGetValue(key, out var current) && Equals(current, value))
                    bag.Remove(key);
            });
        }
    }
}
