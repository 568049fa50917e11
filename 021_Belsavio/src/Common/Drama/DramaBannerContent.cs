/*
 * Shows a drama banner image as a view bound to a DramaBannerContentModel. At start it subscribes
 * to data context and property changes, and it applies any model already set. Binding loads the
 * banner texture and copies the parent Canvas sorting to its renderers. It then fades the root
 * canvas group in over the model's duration, and the model's Hide event fades it back out.
 * Position and scale follow the model whenever those properties change.
 */
using WelneLio;
using Belsavio.Common.Drama;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using WelneLio.Timeline;
using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Position = Belsavio.DataModels.Position;

namespace Belsavio.Common.Drama
{
    [DataContextType(typeof(DramaBannerContentModel))]
    public class DramaBannerContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        CanvasGroup _rootCanvasGroup;
        [SerializeField]
        RawImage _bannerRawImage;

        Type IDataContextType.DataContextType
        {
            get { return typeof(DramaBannerContentModel); }
        }

        /// <summary>
        /// DataContext is cast directly, so a data context of another type throws
        /// InvalidCastException.
        /// </summary>
        public new DramaBannerContentModel ViewModel
        {
            get { return (DramaBannerContentModel)DataContext; }
        }

        void OnStart()
        {
            // Each new data context rebinds the view, and a null model is ignored.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
                SetPosition(ViewModel?.Position);
                SetScale(ViewModel?.Scale);
            });

            // Only Position and Scale are applied again. Changes to BannerName, Duration or Hide
            // do nothing after binding.
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.BannerName):
                        break;
                    case nameof(ViewModel.Duration):
                        break;
                    case nameof(ViewModel.Position):
                        SetPosition(ViewModel?.Position);
                        break;
                    case nameof(ViewModel.Scale):
                        SetScale(ViewModel?.Scale);
                        break;
                    case nameof(ViewModel.Hide):
                        break;
                }
            });

            {
                // This applies a model that is already present when OnStart runs.
                if (ViewModel != null)
                {
                    SetBindingThis(ViewModel);
                    SetPosition(ViewModel?.Position);
                    SetScale(ViewModel?.Scale);
                }
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        void SetBindingThis(DramaBannerContentModel value)
        {
            // The texture load and fade run as a coroutine tied to this gameObject, and nothing
            // waits for them.
            TaskHelper.StartCoroutine(SetBindingThisIterator(value), gameObject)
                .FireAndForget();
            DataContextDisposables.Add(value.Hide.Subscribe(OnHide));
        }
        IEnumerator SetBindingThisIterator(DramaBannerContentModel value)
        {
            yield return _bannerRawImage.SetDramaBannerTextureAsync(this.GetAssetManager(), value.BannerName);

            // This stops if the view was destroyed while the texture loaded, before any renderer
            // is touched.
            CancelOnDestroy.ThrowIfCancellationRequested();

            // Sorting is set after the texture arrives and before the fade, so the banner fades in
            // on the parent's layer.
            SetSortingLayer();
            yield return _rootCanvasGroup.FadeAsync(1, value.Duration, CancelOnDestroy);
        }

        void SetPosition(Position value)
        {
            // A null position puts the banner at the parent's origin.
            transform.localPosition = value == null ? Vector2.zero : value.ToVector2();
        }
        void SetScale(double? value)
        {
            // A null scale leaves the current scale as it is. For example, 1.5 gives (1.5, 1.5,
            // 1), and z always stays 1.
            if (value != null)
            {
                var newValue = (float)value;
                transform.localScale = new Vector3(newValue, newValue, 1f);
            }
        }

        /// <summary>親のCanvasからソーティングレイヤーを引き継ぐ</summary>
        void SetSortingLayer()
        {
            // The search starts at this object itself and goes up to the nearest Canvas.
            var parentCanvas = gameObject.GetComponentInParent<Canvas>();
            if (parentCanvas == null) return;
            var parentLayerName = parentCanvas.sortingLayerName;
            var orderInLayer = parentCanvas.sortingOrder;
            // Inactive renderers are included, and every renderer gets the same layer and order.
            foreach (var sortingGroup in this.GetComponentsInChildren<Renderer>(true))
            {
                sortingGroup.sortingLayerName = parentLayerName;
                sortingGroup.sortingOrder = orderInLayer;
            }
        }

        Task OnHide(object sender, float duration)
        {
            // Unity's overloaded == makes this true once the object is destroyed, so a late Hide
            // does nothing.
            if (this == null) return Task.CompletedTask;
            return _rootCanvasGroup.FadeAsync(0f, duration, CancelOnDestroy);
        }
    }
}
