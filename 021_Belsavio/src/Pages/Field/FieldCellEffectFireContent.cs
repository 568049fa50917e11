/*
 * Cell view for the fire effect model. The model type is declared twice, through the attribute and
 * through IDataContextType. ViewModel is a typed cast of DataContext that returns null while
 * nothing is bound.
 */
using System.Reactive.Disposables;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;

namespace Belsavio.Pages.Field
{
    using System;

    [DataContextType(typeof(FieldCellEffectFireContentModel))]
    class FieldCellEffectFireContent : CommonView, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType { get { return typeof(FieldCellEffectFireContentModel); } }
        #endregion

        public new FieldCellEffectFireContentModel ViewModel { get { return (FieldCellEffectFireContentModel) DataContext; } }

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
