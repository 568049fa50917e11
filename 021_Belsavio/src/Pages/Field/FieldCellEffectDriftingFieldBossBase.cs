using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio.Pages.Field
{
    /// <summary>
    /// Base for drifting boss effect views. It loads the prefab named by AssetName when a data
    /// context arrives and destroys it when the context is cleared.
    /// </summary>
    public abstract class FieldCellEffectDriftingFieldBossBase : CommonView, IComposite, IAssetConsumer
    {
        [SerializeField]
        bool _isColosseumWorld;

        protected FieldCellEffectDriftingFieldBossBase() { }

        private GameObject _effectPrefab;

        public virtual string AssetName { get; private set; }

        protected override void OnDataContextChanged()
        {
            if (DataContext == null)
            {
                if (_effectPrefab != null)
                {
                    Destroy(_effectPrefab.gameObject);
                }

                return;
            }

            // This per-prefab serialized flag chooses which world's assets are loaded.
            var worldType = _isColosseumWorld ? WorldType.Colosseum : WorldType.Normal;

            // The load is tied to CancelOnDestroy. The prefab reference is stored only after the
            // load succeeds.
            ImageExtensions.CreateFieldEffectPrefabAsync(gameObject, this.GetAssetManager(), AssetName, worldType, CancelOnDestroy)
                .OnSuccess(obj => _effectPrefab = obj)
                .FireAndForget();
        }
    }
}
