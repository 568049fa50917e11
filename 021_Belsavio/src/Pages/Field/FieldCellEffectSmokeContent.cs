/*
 * Smoke effect view whose data context is FieldCellEffectSmokeContentModel. ViewModel hides the
 * base property with a cast of DataContext that is null when unbound. The attribute and
 * IDataContextType report the same model type.
 */
using System.Reactive.Disposables;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;

namespace Belsavio.Pages.Field
{
    using System;

    [DataContextType(typeof(FieldCellEffectSmokeContentModel))]
    class FieldCellEffectSmokeContent : CommonView, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType { get { return typeof(FieldCellEffectSmokeContentModel); } }
        #endregion

        public new FieldCellEffectSmokeContentModel ViewModel { get { return (FieldCellEffectSmokeContentModel) DataContext; } }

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
