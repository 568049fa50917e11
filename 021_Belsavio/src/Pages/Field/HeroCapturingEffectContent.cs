/*
 * Binds this view to HeroCapturingEffectContentModel. The attribute and the explicit interface
 * property both report that type, and ViewModel casts the current DataContext to it, throwing when
 * the context is another type. OnStart subscribes to data-context changes and returns when the
 * model is null.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(HeroCapturingEffectContentModel))]
    internal class HeroCapturingEffectContent : CommonView, IDataContextType
    {
        public HeroCapturingEffectContent()
        {
        }

        #region IDataContextType

        System.Type IDataContextType.DataContextType { get { return typeof(HeroCapturingEffectContentModel); } }

        public HeroCapturingEffectContentModel ViewModel
        {
            get { return (HeroCapturingEffectContentModel)this.DataContext; }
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
