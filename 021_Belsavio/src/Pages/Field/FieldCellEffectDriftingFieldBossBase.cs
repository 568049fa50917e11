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

        private int _loadId;

        public virtual string AssetName { get; private set; }

        protected override void OnDataContextChanged()
        {
            _loadId++;
            if (_effectPrefab != null)
            {
                Destroy(_effectPrefab.gameObject);
                _effectPrefab = null;
            }

            if (DataContext == null)
            {
                return;
            }

            var loadId = _loadId;

            // This per-prefab serialized flag chooses which world's assets are loaded.
            var worldType = _isColosseumWorld ? WorldType.Colosseum : WorldType.Normal;

            // The load is tied to CancelOnDestroy. The prefab reference is stored only after the
            // load succeeds and while no newer context has arrived; otherwise the result is destroyed.
            ImageExtensions.CreateFieldEffectPrefabAsync(gameObject, this.GetAssetManager(), AssetName, worldType, CancelOnDestroy)
                .OnSuccess(obj =>
                {
                    if (loadId == _loadId) _effectPrefab = obj;
                    else Destroy(obj);
                })
                .FireAndForget();
        }
    }
}
