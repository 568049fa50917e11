/*
 * View for the barrier cell effect, bound to FieldCellEffectBarrierContentModel. The attribute and
 * IDataContextType both report that model type. ViewModel casts DataContext to it, giving null
 * when nothing is bound.
 */
using System.Reactive.Disposables;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;

namespace Belsavio.Pages.Field
{
    using System;

    [DataContextType(typeof(FieldCellEffectBarrierContentModel))]
    class FieldCellEffectBarrierContent : CommonView, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType { get { return typeof(FieldCellEffectBarrierContentModel); } }
        #endregion

        public new FieldCellEffectBarrierContentModel ViewModel { get { return (FieldCellEffectBarrierContentModel) DataContext; } }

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
