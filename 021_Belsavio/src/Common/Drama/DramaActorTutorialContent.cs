/*
 * Shows a drama actor inside a tutorial window together with a message text and a cursor, all
 * driven by a DramaActorContentModel. Start wires data context replacement and property
 * notifications to six setters, and also applies the current values once. Focus, face, emotion and
 * hide action go to the base class, while message and cursor update this view's own text and
 * cursor group. When the data context changes, the actor is loaded, laid out for its side and then
 * shown. The layout mirrors the actor, mask, window and speech nozzle horizontally, depending on
 * whether the model's Position counts as right-side in IsRight.
 */
namespace Belsavio.Common.Drama
{
    using UniRx;
    using WelneLio;
    using WelneLio.UI.Controls;
    using WelneLio.UI.Controls.BindingTarget;

    using SystemAsync;

    using UnityEngine;
    using UnityEngine.UI;

    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Collections;

    using Belsavio.DataModels;
    using Belsavio.ResourceModel;

    [DataContextType(typeof(DramaActorContentModel))]
    public class DramaActorTutorialContent : DramaActorContentBase, IDataContextType
    {
        /// <summary>
        /// The serialized references below are assigned in the Unity inspector and are used
        /// directly without null checks.
        /// </summary>
        [SerializeField]
        private AlphaRectMask2D _actorMask = null;

        [SerializeField]
        private RectTransform _maskRect = null;

        [SerializeField]
        private RectTransform _windowRect = null;

        [SerializeField]
        private RectTransform _nozzleRect = null;

        [SerializeField]
        private Text _messageText = null;

        [SerializeField]
        private GameObject _cursorGroup = null;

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

        void OnStart()
        {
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
                SetMessage(ViewModel?.Message);
                SetCursor(ViewModel?.Cursor ?? false);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Message and Cursor are handled here in addition to the four properties the
                // cut-in view handles.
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
                    case nameof(DramaActorContentModel.Message):
                    {
                        SetMessage(ViewModel?.Message);
                        break;
                    }
                    case nameof(DramaActorContentModel.Cursor):
                    {
                        SetCursor(ViewModel?.Cursor ?? false);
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
                SetMessage(ViewModel?.Message);
                SetCursor(ViewModel?.Cursor ?? false);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            OnStart();
        }

        protected override Task OnDataContextChangedAsync(CancellationToken ct)
        {
            // Returns a completed task when the component has already been destroyed, so no
            // coroutine is started on a dead object.
            if (this == null)
            {
                return Task.CompletedTask;
            }

            return OnDataContextChangedIterator(ct).StartCoroutine(this.gameObject);
        }

        private IEnumerator OnDataContextChangedIterator(CancellationToken ct)
        {
            yield return base.OnDataContextChangedAsync(ct);

            var initializeTask = InitializeActorAsync(ViewModel);
            yield return initializeTask;
            var actorObject = initializeTask.Result;

            // Position is read from the model after loading, so a right-side alignment mirrors the
            // whole layout.
            SetActorTransform(actorObject, ViewModel.Position);

            ShowActor();
        }

        private void SetActorTransform(GameObject actorObject, DramaAlignment position)
        {
            // The right and left values below are mirror images of each other: positions flip
            // sign, and the border swaps which entry holds 100.
            var isRight = IsRight(position);

            _actorContainer.localScale = new Vector3(1.34f, 1.34f, 1);

            var faceRect = DramaActorExtensions.GetFaceObject(actorObject);
            if (faceRect != null)
            {
                actorObject.transform.localPosition = -faceRect.transform.localPosition;
            }

            // Only x is replaced; the container's y and z stay as they were.
            var actorPosition = _actorContainer.localPosition;
            actorPosition.x = isRight ? -280 : 280;
            _actorContainer.localPosition = actorPosition;

            var mask = _maskRect.localPosition;
            mask.x = isRight ? 450 : -450;
            _maskRect.localPosition = mask;

            // Right-side actors put 100 in the first entry of the border, left-side actors put it
            // in the third; the second entry is 40 either way.
            var border = isRight
                ? new Vector4(100, 40, 0, 0)
                : new Vector4(0, 40, 100, 0);

            // Passes the actor's rendering material so the mask border is applied to the same
            // material that SetFacialType modifies.
            _actorMask.ModifyBorder(border, true, DramaActorExtensions.GetModifiedMaterial(actorObject));

            var window = _windowRect.localPosition;
            window.x = isRight ? -40 : 40;
            _windowRect.localPosition = window;

            var nozzle = _nozzleRect.localPosition;
            nozzle.x = isRight ? 196 : -196;

            // A negative x scale flips the nozzle graphic so that it points the other way on the
            // right side.
            _nozzleRect.localScale = isRight
                ? new Vector3(-1, 1, 1)
                : Vector3.one;

            _nozzleRect.localPosition = nozzle;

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

        private void SetMessage(string value)
        {
            // A null message is assigned as is, so the text shows nothing.
            _messageText.text = value;
        }

        private void SetCursor(bool value)
        {
            _cursorGroup.SetActive(value);
        }

        private void SetHideActor(DramaActionHideActor value)
        {
            if (value == null || ViewModel == null || this == null)
            {
                return;
            }

            SetHideActorInternal(value);
        }

        /// <summary>
        /// Only Right, TopRightStage and BottomRightStage count as right. Every other alignment,
        /// including values not listed, takes the left layout.
        /// </summary>
        private bool IsRight(DramaAlignment position)
        {
            switch (position)
            {
                default: break;
                case DramaAlignment.Right:
                case DramaAlignment.TopRightStage:
                case DramaAlignment.BottomRightStage:
                {
                    return true;
                }
            }

            return false;
        }
    }
}
