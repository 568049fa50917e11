/*
 * View for the summoned effect, bound to FieldCellEffectSummonedContentModel. The attribute and
 * IDataContextType name that type, and ViewModel casts DataContext to it, yielding null when
 * nothing is bound.
 */
using System.Reactive.Disposables;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;

namespace Belsavio.Pages.Field
{
    using System;

    [DataContextType(typeof(FieldCellEffectSummonedContentModel))]
    class FieldCellEffectSummonedContent : CommonView, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType { get { return typeof(FieldCellEffectSummonedContentModel); } }
        #endregion

        public new FieldCellEffectSummonedContentModel ViewModel { get { return (FieldCellEffectSummonedContentModel) DataContext; } }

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
