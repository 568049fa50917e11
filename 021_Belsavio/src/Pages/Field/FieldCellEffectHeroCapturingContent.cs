/*
 * Hero-capturing effect view bound to FieldCellEffectHeroCapturingContentModel. Both type
 * declarations must stay in step with the cast in ViewModel, which throws if DataContext holds any
 * other non-null model.
 */
using System.Reactive.Disposables;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;

namespace Belsavio.Pages.Field
{
    using System;

    [DataContextType(typeof(FieldCellEffectHeroCapturingContentModel))]
    class FieldCellEffectHeroCapturingContent : CommonView, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType { get { return typeof(FieldCellEffectHeroCapturingContentModel); } }
        #endregion

        public new FieldCellEffectHeroCapturingContentModel ViewModel { get { return (FieldCellEffectHeroCapturingContentModel) DataContext; } }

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
