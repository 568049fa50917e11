/*
 * Boss-awakening cell effect view. Its DataContextType attribute and IDataContextType member both
 * name FieldCellEffectBossAwakeningContentModel. ViewModel casts DataContext to that type, so
 * binding any other non-null model makes the getter throw InvalidCastException.
 */
using System.Reactive.Disposables;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;

namespace Belsavio.Pages.Field
{
    using System;

    [DataContextType(typeof(FieldCellEffectBossAwakeningContentModel))]
    class FieldCellEffectBossAwakeningContent : CommonView, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType { get { return typeof(FieldCellEffectBossAwakeningContentModel); } }
        #endregion

        public new FieldCellEffectBossAwakeningContentModel ViewModel { get { return (FieldCellEffectBossAwakeningContentModel) DataContext; } }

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
