/*
 * Places a crystal castle prefab on the ground group once, then only switches its "Barrier" child
 * on or off to match the castle's protection state. Each Detail assignment cancels the previous
 * load token. A null detail destroys the instance, while an object-part detail leaves it
 * untouched. Deactivate clears both references, so the next detail loads the prefab again.
 */
using Belsavio.ResourceModel;
using UnityEngine;
using GeneratedCommon.Tasks;
using System.Threading;
using Belsavio.DataModels;

namespace Belsavio.Pages.Field
{
    class FieldCrystalCastleView
    {
        Transform _groundGroup;
        AssetManager _assetManager;
        CancellationTokenSource _updateCts;

        GameObject _crystalCastleCache;
        GameObject _crystalCastleEffect;

        public FieldCrystalCastleView(Transform groundGroup, AssetManager assetManager)
        {
            _groundGroup = groundGroup;
            _assetManager = assetManager;
        }

        public FieldDetailCrystalCastle Detail
        {
            set
            {
                // Cancelling first means any load started by an earlier assignment now holds a
                // cancelled token.
                if (_updateCts != null)
                {
                    _updateCts.Cancel();
                    _updateCts = null;
                }

                if (value == null)
                {
                    // クリスタリティルを消す
                    Deactivate();
                    return;
                }

                // An object part leaves any existing castle and its barrier as they are.
                if (value.IsObjectPart)
                {
                    return;
                }

                _updateCts = new CancellationTokenSource();

                var crystalCastle = value.GetCrystalCastleActual();
                SetCrystalCastleImage(crystalCastle.ImageId, crystalCastle.IsProtected, this._updateCts.Token);
            }
        }

        void SetCrystalCastleImage(int imageId, bool isProtected, CancellationToken ct)
        {
            // Once an instance exists, a different image id in a later detail does not replace it.
            if (_crystalCastleCache != null)
            {
                // 既に生成済みの場合は画像を更新しない
                SetCrystalCastleProtection(isProtected);
                return;
            }

            this._groundGroup.gameObject.CreateCrystalCastlePrefabAsync(_assetManager, imageId, WorldType.Normal, ct)
                .OnSuccess(obj =>
                {
                    _crystalCastleCache = obj;
                    // The barrier effect is the prefab's child named "Barrier". The state applied
                    // here is the one from the call that started the load.
                    _crystalCastleEffect = obj.transform.FindChild("Barrier").gameObject;
                    SetCrystalCastleProtection(isProtected);
                })
				.FireAndForget();
        }

        void SetCrystalCastleProtection(bool isProtected)
        {
            // Before the load finishes there is no effect yet, so this does nothing. The load
            // callback applies the state later.
            if (_crystalCastleEffect != null)
            {
                _crystalCastleEffect.SetActive(isProtected);
            }
        }

        public void Deactivate()
        {
            if (_crystalCastleCache != null)
            {
                GameObject.Destroy(_crystalCastleCache);
                // Clearing both references lets the next Detail assignment start a new load.
                _crystalCastleCache = null;
                _crystalCastleEffect = null;
            }
        }
    }
}
