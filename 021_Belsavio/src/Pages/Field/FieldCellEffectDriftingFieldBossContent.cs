/*
 * Drifting field boss effect view. Its base, FieldCellEffectDriftingFieldBossBase, loads a prefab
 * named by AssetName on each data context change and destroys the previous one. This class only
 * supplies the asset name and its bound model type.
 */
using WelneLio;

namespace Belsavio.Pages.Field
{
    using System;

    [DataContextType(typeof(FieldCellEffectDriftingFieldBossContentModel))]
    class FieldCellEffectDriftingFieldBossContent : FieldCellEffectDriftingFieldBossBase, IDataContextType
    {
        #region IDataContextType
        Type IDataContextType.DataContextType { get { return typeof(FieldCellEffectDriftingFieldBossContentModel); } }
        #endregion

        public new FieldCellEffectDriftingFieldBossContentModel ViewModel { get { return (FieldCellEffectDriftingFieldBossContentModel) DataContext; } }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc => {  
                if (ViewModel == null)
                {
                    return;
                }
            });
        }

        public override string AssetName => "FieldCellEffectDriftingFieldBossEffect";
    }
}
