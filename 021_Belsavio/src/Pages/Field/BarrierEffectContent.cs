/*
 * A field view bound to BarrierEffectContentModel, which it declares both by attribute and through
 * IDataContextType. On start it subscribes to data context changes and reads its typed ViewModel,
 * returning when that is null.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(BarrierEffectContentModel))]
    class BarrierEffectContent : CommonView, IDataContextType
    {
        Type IDataContextType.DataContextType { get { return typeof(BarrierEffectContentModel); } }

        public BarrierEffectContentModel ViewModel { get { return (BarrierEffectContentModel)DataContext; } }

        void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null)
                    {
                        return;
                    }
                });
        }
    }
}
