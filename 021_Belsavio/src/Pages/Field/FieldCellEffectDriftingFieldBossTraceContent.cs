/*
 * Trace variant of the drifting field boss effect view. The base class loads the prefab named by
 * AssetName whenever the data context changes and keeps only the result of the newest load. This
 * class fixes the asset name and the bound model type.
 */
using WelneLio;

namespace Belsavio.Pages.Field
{
    using System;

    [DataContextType(typeof(FieldCellEffectDriftingFieldBossTraceContentModel))]
    class FieldCellEffectDriftingFieldBossTraceContent : FieldCellEffectDriftingFieldBossBase, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType { get { return typeof(FieldCellEffectDriftingFieldBossTraceContentModel); } }
        #endregion

        public new FieldCellEffectDriftingFieldBossTraceContentModel ViewModel { get { return (FieldCellEffectDriftingFieldBossTraceContentModel) DataContext; } }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc => {  
                if (ViewModel == null)
                {
                    return;
                }
            });
        }

        public override string AssetName => "FieldCellEffectDriftingFieldBossTraceEffect";
    }
}
