/*
 * Holds the bindable state of one drama actor for a view to display. Position, image id, show
 * duration and appearance type are fixed at construction. Focus, face, emotion, effect, hide
 * action, message and cursor change only through the public Set and Hide methods, because every
 * setter is private; each change raises a notification named after the property, which views match
 * by name. SetEffectActor can also change face, emotion and focus. Clone builds a fresh instance
 * from the fixed values plus the current face and emotion, so focus and cursor start true again
 * and effect, hide action and message are left unset.
 */
namespace Belsavio.Common.Drama
{
    using Belsavio.DataModels;

    using WelneLio.ComponentModel;

    public class DramaActorContentModel : DisposeOnDetachingBindableBase
    {
        public int ImageId
        {
            get;
            private set;
        }

        private bool _focus;
        /// <summary>
        /// Unlike the other notifying properties, the setter calls OnPropertyChanged directly, so
        /// every assignment raises a notification, even when the value is unchanged.
        /// </summary>
        public bool Focus
        {
            get
            {
                return _focus;
            }
            private set
            {
                _focus = value;
                OnPropertyChanged(nameof(Focus));
            }
        }

        private FacialType? _faceType;
        public FacialType? FaceType
        {
            get
            {
                return _faceType;
            }
            private set
            {
                SetProperty(ref _faceType, value, nameof(FaceType));
            }
        }

        private EmotionType _emotionType;
        public EmotionType EmotionType
        {
            get
            {
                return _emotionType;
            }
            private set
            {
                SetProperty(ref _emotionType, value, nameof(EmotionType));
            }
        }

        private DramaActionEffectActor _effectActor;
        public DramaActionEffectActor EffectActor
        {
            get
            {
                return _effectActor;
            }
            private set
            {
                SetProperty(ref _effectActor, value, nameof(EffectActor));
            }
        }

        private DramaActionHideActor _hideActor;
        public DramaActionHideActor HideActor
        {
            get
            {
                return _hideActor;
            }
            private set
            {
                SetProperty(ref _hideActor, value, nameof(HideActor));
            }
        }

        private string _message;
        public string Message
        {
            get
            {
                return _message;
            }
            private set
            {
                SetProperty(ref _message, value, nameof(Message));
            }
        }


        private bool _cursor;
        public bool Cursor
        {
            get
            {
                return _cursor;
            }
            private set
            {
                SetProperty(ref _cursor, value, nameof(Cursor));
            }
        }

        public DramaAlignment Position
        {
            get;
            private set;
        }

        public float ShowDuration
        {
            get;
            private set;
        }

        public DramaAppearanceType AppearanceType
        {
            get;
            private set;
        }

        public DramaActorContentModel(
            DramaAlignment position,
            int imageId,
            float duration,
            FacialType? face,
            EmotionType? emotion,
            DramaAppearanceType appearanceType)
        {
            Position = position;
            ShowDuration = duration;
            ImageId = imageId;

            SetFocus(true);
            SetFaceType(face);
            // A null emotion is stored as EmotionType.None because the property itself is not
            // nullable.
            SetEmotionType(emotion ?? EmotionType.None);
            AppearanceType = appearanceType;
            // The cursor starts visible, as it also becomes after SetMessage.
            Cursor = true;
        }

        public void SetFocus(bool value)
        {
            Focus = value;
        }

        public void SetFaceType(FacialType? value)
        {
            FaceType = value;
        }

        public void SetEmotionType(EmotionType value)
        {
            EmotionType = value;
        }

        /// <summary>
        /// Copies only the parts of the effect that are present, so an effect with no FacialType
        /// keeps the current face. The value is dereferenced without a null check.
        /// </summary>
        public void SetEffectActor(DramaActionEffectActor value)
        {
            EffectActor = value;

            if (value.FacialType.HasValue)
            {
                SetFaceType(value.FacialType.Value);
            }
            if (value.EmotionType.HasValue)
            {
                SetEmotionType(value.EmotionType.Value);
            }
            // Focus is only ever set to true here, never cleared. For example, an effect whose
            // type is None and which has no face or emotion leaves focus as it was.
            if (value.ActorEffectType != ActorEffectType.None || value.FacialType.HasValue || value.EmotionType.HasValue)
            {
                SetFocus(true);
            }
        }

        public void SetHideActor(DramaActionHideActor value)
        {
            HideActor = value;
        }

        public void SetMessage(string value)
        {
            Message = value;
            // Each new message shows the cursor again; HideCursor is the only way to turn it off.
            Cursor = true;
        }

        public void HideCursor()
        {
            Cursor = false;
        }

        public DramaActorContentModel Clone()
        {
            // The constructor runs again, so focus and cursor become true and EffectActor,
            // HideActor and Message stay at their defaults.
            return new DramaActorContentModel(Position, ImageId, ShowDuration, FaceType, EmotionType, AppearanceType);
        }
    }
}
