/*
 * Base view for one actor in a drama scene. It starts fully transparent, loads the actor prefab
 * for the model's ImageId into a container, and then applies focus tint, facial type and emotion
 * bubble from the model. The view model and actor object are stored only when loading succeeds,
 * and each protected setter does nothing until then. ShowActor and SetHideActorInternal animate
 * the root group by fade, by a horizontal slide from or to a fixed screen offset, or instantly,
 * depending on the appearance type. GetScreenOffsetX picks the slide direction from the actor's
 * position.
 */
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Color = UnityEngine.Color;
using WelneLio.Timeline;
using WelneLio.Timeline.Unity;
using Belsavio.Pages;
using System.Threading.Tasks;

namespace Belsavio.Common.Drama
{
    public class DramaActorContentBase : CommonView, IAssetConsumer
    {
        #region Inspector variables

        [SerializeField]
        protected CanvasGroup _rootCanvasGroup;

        [SerializeField]
        protected RectTransform _rootRectTransform;

        [SerializeField]
        protected GraphicColor _actorColor;

        [SerializeField]
        protected RectTransform _actorContainer;

        [SerializeField]
        protected ContentControl _emotionContent;

        #endregion Inspector variables

        #region Protected field

        protected DramaActorContentModel _viewModel;
        protected GameObject _actorObject;

        #endregion Protected field

        #region Protected methods

        protected override void AwakeInternal()
        {
            base.AwakeInternal();

            // The actor starts hidden, so nothing shows before ShowActor runs.
            _rootCanvasGroup.alpha = 0;
        }

        /// <summary>
        /// The returned task finishes with the loaded actor object. The model and object are
        /// assigned inside the success callback, so the setters called there are the first that can
        /// take effect.
        /// </summary>
        protected Task<GameObject> InitializeActorAsync(DramaActorContentModel viewModel)
        {
            return (ImageExtensions.SetDramaActorPrefabAsync(this._actorContainer.gameObject, this.GetAssetManager(), viewModel.ImageId)
                .OnSuccess(actorObject =>
                {
                    this._viewModel = viewModel;
                    this._actorObject = actorObject;

                    this.SetFocusInternal(viewModel.Focus);
                    this.SetFaceTypeInternal(viewModel.FaceType);
                    this.SetEmotionTypeInternal(viewModel.EmotionType);

                    return actorObject;
                })
            );
        }

        #endregion Protected methods

        #region Private methods

        protected void SetFocusInternal(bool value)
        {
            if (this._viewModel == null)
            {
                return;
            }

            // A focused actor keeps full white tint, and an unfocused one is tinted gray.
            this._actorColor.SetColor(value ? Color.white : Color.gray, 0);
        }

        protected void SetFaceTypeInternal(FacialType? value)
        {
            if (this._viewModel == null)
            {
                return;
            }

            // The facial type is applied to the loaded actor object, and a null facial type is
            // passed through as it is.
            DramaActorExtensions.SetFacialType(value, this._actorObject);
        }

        protected void SetEmotionTypeInternal(EmotionType value)
        {
            if (this._viewModel == null)
            {
                return;
            }

            // EmotionType.None clears the emotion content. Any other value gets a new emotion
            // model that carries the actor's screen position.
            this._emotionContent.DataContext = (value == EmotionType.None) ? null : new DramaEmotionContentModel(value, this._viewModel.Position);
        }

        protected void SetEmotionPosition(GameObject actorObject)
        {
            var faceObjectRectTransform = DramaActorExtensions.GetFaceObject(actorObject);

            if (faceObjectRectTransform != null)
            {
                // The face's world position is converted into the local space of the emotion
                // content's parent, and the bubble is placed 100 units above it with z set to 0.
                // If no face object is found, the bubble keeps its current position.
                var localPosition = _emotionContent.transform.parent.InverseTransformPoint(faceObjectRectTransform.transform.position);
                localPosition.y += 100;

                _emotionContent.transform.localPosition = new Vector3(localPosition.x, localPosition.y, 0);
            }
        }

        protected void ShowActor()
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so
            // this stops work on a view that was destroyed while an awaited call was pending.
            if (this == null)
            {
                return;
            }

            var distanceX = GetScreenOffsetX();

            switch (this._viewModel.AppearanceType)
            {
                case DataModels.DramaAppearanceType.Side:
                    // Side first makes the group visible almost at once, then slides it from the
                    // screen offset back to its anchored origin over ShowDuration. Unknown values
                    // are handled together with Fade.
                    this._rootCanvasGroup.FadeAsync(1, 0.01f).FireAndForget();
                    this._rootRectTransform.TweenAnchoredPositionAsync(
                            this._viewModel.ShowDuration,
                            new Vector2(distanceX, 0),
                            Vector2.zero,
                            EasingMode.EaseOut)
                        .FireAndForget();
                    break;

                case DataModels.DramaAppearanceType.Fade:
                default:
                    this._rootCanvasGroup.FadeAsync(1, this._viewModel.ShowDuration).FireAndForget();
                    break;

                case DataModels.DramaAppearanceType.None:
                    this._rootCanvasGroup.alpha = 1;
                    break;
            }
        }

        protected void SetHideActorInternal(DramaActionHideActor action)
        {
            if (this == null)
            {
                return;
            }


            // A hide action with no appearance type hides the actor at once, without any
            // animation.
            if (!action.AppearanceType.HasValue)
            {
                this._rootCanvasGroup.alpha = 0;
                return;
            }

            var distanceX = GetScreenOffsetX();
            var duration = DramaDialogModel.GetDuration(action);

            switch (action.AppearanceType.Value)
            {
                case DataModels.DramaAppearanceType.Side:
                    // Side slides the root to the screen offset over the action's duration and
                    // does not change its alpha.
                    this._rootRectTransform.TweenAnchoredPositionAsync(duration, new Vector2(distanceX, 0))
                        .FireAndForget();
                    break;

                case DataModels.DramaAppearanceType.Fade:
                default:
                    this._rootCanvasGroup.FadeAsync(0, duration).FireAndForget();
                    break;

                case DataModels.DramaAppearanceType.None:
                    _rootCanvasGroup.alpha = 0;
                    break;
            }
        }

        protected float GetScreenOffsetX()
        {
            // The offset is +960 by default. The five left-side positions flip it to -960, so left
            // actors slide in and out on the left and all other positions use the right.
            int distanceX = 960;
            switch (_viewModel.Position)
            {
                case DramaAlignment.Left:
                case DramaAlignment.LeftOutside:
                case DramaAlignment.TopLeftStage:
                case DramaAlignment.BottomLeftStage:
                case DramaAlignment.MiddleLeftStage:
                    distanceX = -distanceX;
                    break;
            }

            return distanceX;
        }

        #endregion Private methods
    }
}
