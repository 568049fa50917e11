using System;
using UnityEngine;

namespace WelneLio.UI.Controls
{
    /// <summary>
    /// Holds one content view: its data context goes to the content, and the content's clicks are its clicks.
    /// </summary>
    public class ContentControl : CommonView
    {
        [SerializeField]
        CommonView _content;

        IDisposable _contentClick;

        public CommonView Content => _content;

        protected override void SetData(object source)
        {
            base.SetData(source);
            if (_content == null)
                return;
            if (_contentClick == null)
                Disposables.Add(_contentClick = _content.Click.Subscribe(_Click));
            _content.DataContext = source;
        }
    }
}
