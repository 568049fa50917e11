/*
 * Shows a voiced character on the loading screen. Whenever the bound data changes, and once at
 * start if data is already present, the image id is used to load an actor prefab into the
 * container. A darkened copy of it is placed behind the actor as a silhouette, and the container
 * is scaled so the actor appears 1000 units tall.
 */
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.Support.Unity;
using System;
using UnityEngine;

namespace Belsavio.Pages.Startup
{
    /// <summary>
    /// ロード中に表示されるボイス再生キャラクター
    /// </summary>
    [DataContextType(typeof(LoadingTipsMasterDramaActor))]
    public class DramaActorLoadingTipsContent : CommonView, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private GameObject _actorContainer;
        [SerializeField]
        private UnityEngine.Material _solidColorMaterial;

        Type IDataContextType.DataContextType
        {
            get { return typeof(LoadingTipsMasterDramaActor); }
        }

        public LoadingTipsMasterDramaActor ViewModel
        {
            get { return (LoadingTipsMasterDramaActor)DataContext; }
        }

        /// <summary>
        /// Subscribing first and then applying the current context covers both a context set before
        /// start and any later change.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                    return;

                SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
            });

            if (ViewModel != null)
                SetImageId(ViewModel == null ? 0 : ViewModel.ImageId);
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        /// <summary>
        /// Zero is treated as no image and loads nothing. The prefab load runs fire-and-forget, so
        /// callers do not wait for it.
        /// </summary>
        private void SetImageId(int value)
        {
            if (value == 0)
                return;

            _actorContainer.SetDramaActorPrefabAsync(this.GetAssetManager(), value).OnSuccess(obj =>
            {
                var rt = obj.GetComponent<RectTransform>();
                // The scale makes the prefab's height fill 1000 units: a sizeDelta height of 500
                // gives a scale of 2.
                var scale = (1000f / rt.sizeDelta.y);

                //シルエット作成
                CreateHeroShadow(obj);

                // Scaling the container rather than the prefab also scales the silhouette clone
                // added just before.
                _actorContainer.transform.localScale = new Vector3(scale, scale, 1f);
            }).FireAndForget();
        }

        private void CreateHeroShadow(GameObject prefab)
        {
            // A fresh copy of the solid-colour material is made on each call, so changes to it
            // stay off the serialized asset.
            var material = new UnityEngine.Material(_solidColorMaterial);
            var prefabClone = prefab.Create(_actorContainer);
            foreach (var img in prefabClone.GetComponentsInChildren<UnityEngine.UI.Image>())
            {
                img.material = material;
                // Black at 0.8 alpha turns every image in the clone into a translucent silhouette.
                img.color = new UnityEngine.Color(0, 0, 0, 1f - 0.2f);
            }

            var rt = prefabClone.GetComponent<RectTransform>();
            // The offset works out to (-34, -20). Moving the clone to first sibling draws it
            // behind the original actor.
            rt.anchoredPosition = new Vector2(-7f - 27, 7f - 27);
            prefabClone.transform.SetAsFirstSibling();
        }
    }
}
