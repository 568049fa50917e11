/*
 * Effect view tied to FieldCellEffectSummoninigContentModel. The model type appears in both the
 * attribute and IDataContextType, and ViewModel exposes DataContext cast to that type, or null
 * when unbound.
 */
using System.Reactive.Disposables;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;

namespace Belsavio.Pages.Field
{
    using System;

    [DataContextType(typeof(FieldCellEffectSummoninigContentModel))]
    class FieldCellEffectSummoninigContent : CommonView, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType { get { return typeof(FieldCellEffectSummoninigContentModel); } }
        #endregion

        public new FieldCellEffectSummoninigContentModel ViewModel { get { return (FieldCellEffectSummoninigContentModel) DataContext; } }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc => {  
                if (ViewModel == null)
                {
                    return;
                }
            });
        }
    }
}
