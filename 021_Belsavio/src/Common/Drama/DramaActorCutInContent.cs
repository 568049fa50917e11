/*
 * Shows one drama actor as a cut-in, driven by a DramaActorContentModel data context. On start it
 * subscribes to data context replacement and to per-property notifications, forwarding focus,
 * face, emotion and hide action to the base class's Internal methods. It also applies the current
 * values once, which covers a model already assigned at that point. When the data context changes,
 * it runs the base handling first, then loads the actor object, lays it out so the face sits at
 * the container origin, and shows it. Message and cursor notifications are ignored here.
 */
namespace Belsavio.Common.Drama
{
    using UniRx;
    using WelneLio;
    using WelneLio.UI.Controls;
    using WelneLio.UI.Controls.BindingTarget;

    using SystemAsync;

    using UnityEngine;

    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Collections;

    using Belsavio.DataModels;
    using Belsavio.ResourceModel;

    [DataContextType(typeof(DramaActorContentModel))]
    public class DramaActorCutInContent : DramaActorContentBase, IComposite, IDataContextType, IAssetConsumer
    {
        Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(DramaActorContentModel);
            }
        }

        public DramaActorContentModel ViewModel
        {
            get
            {
                return (DramaActorContentModel)DataContext;
            }
        }

        private void OnStart()
        {
            // Replaying all four values on a new context keeps the view consistent even though no
            // per-property notification fires for the swap.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetFocus(ViewModel?.Focus ?? false);
                SetFaceType(ViewModel?.FaceType);
                SetEmotionType(ViewModel?.EmotionType ?? EmotionType.None);
                SetHideActor(ViewModel?.HideActor);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Only the four handled property names reach the view; Message, Cursor,
                // EffectActor and others fall through to default.
                switch (value.EventArgs.PropertyName)
                {
                    default: break;
                    case nameof(DramaActorContentModel.Focus):
                    {
                        SetFocus(ViewModel?.Focus ?? false);
                        break;
                    }
                    case nameof(DramaActorContentModel.FaceType):
                    {
                        SetFaceType(ViewModel?.FaceType);
                        break;
                    }
                    case nameof(DramaActorContentModel.EmotionType):
                    {
                        SetEmotionType(ViewModel?.EmotionType ?? EmotionType.None);
                        break;
                    }
                    case nameof(DramaActorContentModel.HideActor):
                    {
                        SetHideActor(ViewModel?.HideActor);
                        break;
                    }
                }
            });

            if (ViewModel != null)
            {
                SetFocus(ViewModel?.Focus ?? false);
                SetFaceType(ViewModel?.FaceType);
                SetEmotionType(ViewModel?.EmotionType ?? EmotionType.None);
                SetHideActor(ViewModel?.HideActor);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        protected override Task OnDataContextChangedAsync(CancellationToken ct)
        {
            return OnDataContextChangedIterator(ct).StartCoroutine(null);
        }

        /// <summary>
        /// The steps must run in order: the base handling completes first, and the actor is loaded
        /// before it is positioned and shown. Result is read only after the task has been yielded,
        /// so it is complete by then.
        /// </summary>
        private IEnumerator OnDataContextChangedIterator(CancellationToken ct)
        {
            yield return base.OnDataContextChangedAsync(ct);

            var initializeTask = InitializeActorAsync(ViewModel);
            yield return initializeTask;
            var actorObject = initializeTask.Result;

            SetActorTransform(actorObject);

            ShowActor();
        }

        private void SetActorTransform(GameObject actorObject)
        {
            // Enlarges the container equally in x and y and leaves z at 1.
            _actorContainer.localScale = new UnityEngine.Vector3(1.34f, 1.34f, 1);

            var faceRect = DramaActorExtensions.GetFaceObject(actorObject);
            if (faceRect != null)
            {
                // Negating the face's local position moves the actor so that the face lands on the
                // container origin. For example, a face at (30, -120) puts the actor at (-30,
                // 120). If no face child is found, the actor keeps its position.
                actorObject.transform.localPosition = -faceRect.transform.localPosition;
            }

            SetEmotionPosition(actorObject);
        }

        private void SetFocus(bool value)
        {
            SetFocusInternal(value);
        }

        private void SetFaceType(FacialType? value)
        {
            SetFaceTypeInternal(value);
        }

        private void SetEmotionType(EmotionType value)
        {
            SetEmotionTypeInternal(value);
        }

        private void SetHideActor(DramaActionHideActor value)
        {
            // With Unity's overloaded equality, this == null is true after the component has been
            // destroyed. The call is skipped then, and also when there is no hide action or model.
            if (value == null || ViewModel == null || this == null)
            {
                return;
            }

            SetHideActorInternal(value);
        }
    }
}
