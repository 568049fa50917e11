/*
 * Binds this view to FireEffectContentModel. The attribute and the explicit interface property
 * both report that type, and ViewModel casts the current DataContext to it, throwing when the
 * context is another type. OnStart subscribes to data-context changes and returns when the model
 * is null.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(FireEffectContentModel))]
    internal class FireEffectContent : CommonView, IDataContextType
    {
        public FireEffectContent()
        {
        }

        #region IDataContextType

        System.Type IDataContextType.DataContextType { get { return typeof(FireEffectContentModel); } }

        public FireEffectContentModel ViewModel
        {
            get { return (FireEffectContentModel)this.DataContext; }
        }

        #endregion

        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
            });
        }
    }
}
