using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using UnityEngine;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// A view that is a node of the view tree: values set in its data bag are seen by the views below it.
    /// </summary>
    public interface IComposite
    {
    }

    /// <summary>
    /// The values a composite holds for the views below it, by type or by key.
    /// </summary>
    public class DataBag : MonoBehaviour
    {
        internal readonly Dictionary<object, object> Values = new Dictionary<object, object>();
    }

    public static class CompositeDataBagExtensions
    {
        /// <summary>
        /// The value set on this view or on its nearest parent that holds one; default when none does.
        /// </summary>
        public static T GetDataBagValue<T>(this IComposite composite) => GetDataBagValue<T>(composite, typeof(T));

        public static T GetDataBagValue<T>(this IComposite composite, object key)
        {
            for (var t = ((Component)composite).transform; t != null; t = t.parent)
            {
                var bag = t.GetComponent<DataBag>();
                if (bag != null && bag.Values.TryGetValue(key, out var value))
                    return (T)value;
            }
            return default(T);
        }

        /// <summary>
        /// Sets the value on this view; disposing the result removes it again.
        /// </summary>
        public static IDisposable SetDataBagValue<T>(this IComposite composite, T value) => SetDataBagValue(composite, typeof(T), value);

        public static IDisposable SetDataBagValue<T>(this IComposite composite, object key, T value)
        {
            var gameObject = ((Component)composite).gameObject;
            var bag = gameObject.GetComponent<DataBag>() ?? gameObject.AddComponent<DataBag>();
            bag.Values[key] = value;
            return Disposable.Create(() =>
            {
                if (bag.Values.TryGetValue(key, out var current) && Equals(current, value))
                    bag.Values.Remove(key);
            });
        }
    }
}
