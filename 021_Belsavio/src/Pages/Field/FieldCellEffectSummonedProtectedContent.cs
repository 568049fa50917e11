/*
 * View for the protected summoned effect. Its attribute, IDataContextType member and ViewModel
 * cast all use FieldCellEffectSummonedProtectedContentModel, so a different non-null model makes
 * ViewModel throw.
 */
using System.Reactive.Disposables;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;

namespace Belsavio.Pages.Field
{
    using System;

    [DataContextType(typeof(FieldCellEffectSummonedProtectedContentModel))]
    class FieldCellEffectSummonedProtectedContent : CommonView, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType { get { return typeof(FieldCellEffectSummonedProtectedContentModel); } }
        #endregion

        public new FieldCellEffectSummonedProtectedContentModel ViewModel { get { return (FieldCellEffectSummonedProtectedContentModel) DataContext; } }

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
