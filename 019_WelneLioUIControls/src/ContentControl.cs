using System;
using System.Reactive.Disposables;
using UnityEngine;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// Holds one content view: its data context goes to the content, and the content's clicks and holds are its own.
    /// A content that holds no view of the program's (a plain CommonView) stands for the prefab of the view that the code
    /// names for the data context's type (as an items control's blank template does, where several take it the one named
    /// like the control), made as a prefab that is not shipped in its place, and made again for a data context of another.
    /// </summary>
    public class ContentControl : CommonView
    {
        [SerializeField]
        CommonView _content;

        IDisposable _contentEvents;

        bool _standsIn;

        public CommonView Content => _content;

        protected override void SetData(object source)
        {
            base.SetData(source);
            if (_content == null)
                return;
            if ((_standsIn || _content.GetType() == typeof(CommonView)) && ItemsControl.ViewTypeOf(source, name) is Type viewType && viewType != _content.GetType())
            {
                var view = Instantiate(((Component)Resources.Load(viewType.Name, viewType)).gameObject, _content.transform.parent);
                view.name = _content.name;
                view.SetActive(true);
                Destroy(_content.gameObject);
                _content = view.GetComponent<CommonView>();
                _contentEvents?.Dispose();
                _contentEvents = null;
                _standsIn = true;
            }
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
