using System;
using System.Reactive.Disposables;
using UnityEngine;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// Holds one content view: its data context goes to the content, and the content's clicks and holds are its own.
    /// </summary>
    public class ContentControl : CommonView
    {
        [SerializeField]
        CommonView _content;

        IDisposable _contentEvents;

        public CommonView Content => _content;

        protected override void SetData(object source)
        {
            base.SetData(source);
            if (_content == null)
                return;
            if (_contentEvents == null)
                Disposables.Add(_contentEvents = new CompositeDisposable(_content.Click.Subscribe(_Click), _content.Hold.Subscribe(_Hold), _content.ShortClick.Subscribe(_ShortClick)));
            _content.DataContext = source;
        }

        /// <summary>
        /// Sets the data context unless the one held already equals it by the comparer.
        /// </summary>
        public void TrySetDatacontext<T>(T dataContext, System.Collections.Generic.IEqualityComparer<T> comparer)
        {
            if (DataContext is T current && comparer.Equals(current, dataContext))
                return;
            DataContext = dataContext;
        }
    }
}
