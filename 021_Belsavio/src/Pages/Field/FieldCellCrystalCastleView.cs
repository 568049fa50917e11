/*
 * Shows a crystal castle object in a field cell. The castle prefab is loaded only while no object
 * is cached. Later detail changes only turn its "Barrier" child on or off to match whether the
 * castle is protected.
 */
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;

namespace Belsavio.Pages.Field
{
    class FieldCellCrystalCastleView : FieldObjectView
    {
        GameObject _crystalCastleEffect;

        public FieldCellCrystalCastleView(
            Transform objectGroup,
            WorldType worldType,
            AssetManager assetManager)
            : base(objectGroup, worldType, assetManager)
        {
        }

        protected override void OnDetailChanged(FieldDetail detail)
        {
            if (detail == null)
            {
                // A null detail only drops the barrier reference. Protection calls then do nothing
                // until a new prefab load finds the barrier again.
                _crystalCastleEffect = null;
                return;
            }

            // The cast means every non-null detail given to this view must be a
            // FieldDetailCrystalCastle.
            var actual = ((FieldDetailCrystalCastle)detail).GetCrystalCastleActual();
            SetCrystalCastleImage(actual.ImageId, actual.IsProtected, WorldType, UpdateCt);
        }

        private void SetCrystalCastleImage(int imageId, bool isProtected, WorldType worldType, System.Threading.CancellationToken ct)
        {
            // With an object already cached, the image id is not used and only the barrier state
            // is updated.
            if (ObjectCache != null)
            {
                SetCrystalCastleProtection(isProtected);
                return;
            }
            ImageExtensions.CreateCrystalCastlePrefabAsync(ObjectGroup.gameObject, AssetManager,
                imageId, worldType, ct)
            .OnSuccess(obj =>
            {
                ObjectCache = obj;
                _crystalCastleEffect = obj.transform.FindChild("Barrier").gameObject;
                SetCrystalCastleProtection(isProtected);
            })
            .FireAndForget();
        }

        private void SetCrystalCastleProtection(bool isProtected)
        {
            if (_crystalCastleEffect != null && _crystalCastleEffect.activeSelf != isProtected)
            {
                _crystalCastleEffect.SetActive(isProtected);
            }
        }
    }
}
