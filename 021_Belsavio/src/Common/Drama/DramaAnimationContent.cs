/*
 * Shows a drama animation prefab bound to a DramaAnimationContentModel. Replacing the data context
 * destroys the current prefab and starts an asynchronous load; when the load finishes, the content
 * sorts its renderers above the parent canvas, fades in and fires the model's trigger. Property
 * notifications later update the trigger, container position and scale, and the model's Hide event
 * fades the root back out. A load counter shared by SetBindingThis and its coroutine discards
 * results from loads that were superseded before they finished.
 */
namespace Belsavio.Common.Drama
{
    using UniRx;
    using WelneLio;
    using WelneLio.UI.Controls;

    using GeneratedCommon.Tasks;

    using SystemAsync;

    using UnityEngine;

    using System;
    using System.Threading.Tasks;
    using System.Collections;

    using Belsavio.DataModels;
    using Belsavio.ResourceModel;

    [DataContextType(typeof(DramaAnimationContentModel))]
    public class DramaAnimationContent : CommonView, IComposite, IDataContextType, IAssetConsumer
    {
        [SerializeField]
        private CanvasGroup _rootCanvasGroup = null;

        [SerializeField]
        private GameObject _imageContainer = null;

        private GameObject _imageObject;

        /// <summary>
        /// Incremented for each new load; a coroutine keeps its result only if the counter still
        /// matches the value it captured.
        /// </summary>
        private int _loadVersion;

        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(DramaAnimationContentModel);
            }
        }

        public DramaAnimationContentModel ViewModel
        {
            get
            {
                return (DramaAnimationContentModel)DataContext;
            }
        }

        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
                SetTrigger(ViewModel?.Trigger);
                SetPosition(ViewModel?.Position);
                SetScale(ViewModel?.Scale);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    default: break;
                    case nameof(DramaAnimationContentModel.Trigger):
                    {
                        SetTrigger(ViewModel?.Trigger);
                        break;
                    }
                    case nameof(DramaAnimationContentModel.Position):
                    {
                        SetPosition(ViewModel?.Position);
                        break;
                    }
                    case nameof(DramaAnimationContentModel.Scale):
                    {
                        SetScale(ViewModel?.Scale);
                        break;
                    }
                }
            });

            if (ViewModel != null)
            {
                // Trigger calls here and in the context handler do nothing until the image has
                // loaded, because SetTrigger needs _imageObject.
                SetBindingThis(ViewModel);
                SetTrigger(ViewModel?.Trigger);
                SetPosition(ViewModel?.Position);
                SetScale(ViewModel?.Scale);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        private void SetBindingThis(DramaAnimationContentModel value)
        {
            // The old image is destroyed at once. Until the new load finishes, _imageObject still
            // refers to the destroyed object, which Unity equality treats as null.
            if (_imageObject != null)
            {
                Destroy(_imageObject);
            }

            _loadVersion++;
            SetBindingThisIterator(value).StartCoroutine(this.gameObject).FireAndForget();

            // The Hide subscription is added to DataContextDisposables, so its lifetime is tied to
            // that collection.
            DataContextDisposables.Add(value.Hide.Subscribe(OnHide));
        }

        private IEnumerator SetBindingThisIterator(DramaAnimationContentModel value)
        {
            var version = _loadVersion;

            var loadTask = _imageContainer.SetDramaImagePrefabAsync(this.GetAssetManager(), value.AnimationId, CancelOnDestroy);
            yield return loadTask;

            // Handles a stale load. For example, context A starts load 1, then context B raises
            // the counter to 2; when A's load finishes, 1 no longer matches 2, so A's object is
            // destroyed and B's result is kept.
            if (version != _loadVersion)
            {
                if (loadTask.Result != null)
                {
                    Destroy(loadTask.Result);
                }
                yield break;
            }

            _imageObject = loadTask.Result;

            // Throws if the component was destroyed during the load, after _imageObject has been
            // set and before any sorting or fading.
            CancelOnDestroy.ThrowIfCancellationRequested();

            SetSortingLayer();

            // The trigger is fired only after the fade to full opacity over the model's Duration
            // has finished.
            yield return _rootCanvasGroup.FadeAsync(1f, value.Duration, CancelOnDestroy);

            SetTrigger(value.Trigger);
        }

        private void SetTrigger(string value)
        {
            if(!string.IsNullOrEmpty(value) && _imageObject != null)
            {
                var animator = _imageObject.GetComponent<Animator>();
                if (animator != null)
                {
                    animator.SetTrigger(value);
                }
            }
        }

        private void SetPosition(Position value)
        {
            // A null position resets the container to the origin.
            _imageContainer.transform.localPosition = value == null ? Vector2.zero : value.ToVector2();
        }

        private void SetScale(double? value)
        {
            // A null scale leaves the current scale unchanged; a value is applied to x and y, with
            // z kept at 1.
            if (value.HasValue)
            {
                var scale = (float)value.Value;
                _imageContainer.transform.localScale = new Vector3(scale, scale, 1f);
            }
        }

        private void SetSortingLayer()
        {
            var canvas = gameObject.GetComponentInParent<Canvas>();
            if (canvas == null)
            {
                return;
            }

            var layer = canvas.sortingLayerName;
            var order = canvas.sortingOrder;

            var renderers = GetComponentsInChildren<Renderer>(true);
            foreach (var r in renderers)
            {
                r.sortingLayerName = layer;
                // Every renderer, including inactive ones, gets the canvas sorting layer and an
                // order one higher than the canvas order.
                r.sortingOrder = order + 1;
            }
        }

        /// <summary>
        /// Fades the root to transparent over the given duration; after destruction it returns a
        /// completed task instead.
        /// </summary>
        private Task OnHide(object sender, float duration)
        {
            if(this == null)
            {
                return Task.CompletedTask;
            }

            return _rootCanvasGroup.FadeAsync(0f, duration, CancelOnDestroy);
        }
    }
}
