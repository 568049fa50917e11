// Stand-in for the game engine: UI components that keep their values and call their listeners; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
    public enum TextAlignment { Left, Center, Right }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> _listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => _listeners.Add(call);
        public void RemoveListener(UnityAction call) => _listeners.Remove(call);
        public void Invoke() { foreach (var l in _listeners.ToArray()) l(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => _listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => _listeners.Remove(call);
        public void Invoke(T0 arg0) { foreach (var l in _listeners.ToArray()) l(arg0); }
    }

    public class UnityEvent<T0, T1>
    {
        readonly List<UnityAction<T0, T1>> _listeners = new List<UnityAction<T0, T1>>();
        public void AddListener(UnityAction<T0, T1> call) => _listeners.Add(call);
        public void RemoveListener(UnityAction<T0, T1> call) => _listeners.Remove(call);
        public void Invoke(T0 arg0, T1 arg1) { foreach (var l in _listeners.ToArray()) l(arg0, arg1); }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IInitializePotentialDragHandler : IEventSystemHandler { void OnInitializePotentialDrag(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }
        public InputButton button { get; set; }
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public bool dragging { get; set; }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; private set; }
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
        protected override void OnEnable() => current = current ?? this;
        protected override void OnDisable() { if (current == this) current = null; }
    }
}

namespace UnityEngine.UI
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum VerticalWrapMode { Truncate, Overflow }

    public interface ILayoutElement
    {
        float minWidth { get; }
        float preferredWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
    }

    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        public Material material { get; set; }
        public RectTransform rectTransform => transform as RectTransform ?? gameObject.AddComponent<RectTransform>();
        public virtual Texture mainTexture => null;
        /// <summary>
        /// Sets color at once and ignores duration, ignoreTimeScale and useAlpha, so the tint shows
        /// in color itself; Unity's CrossFadeColor instead tweens the CanvasRenderer's color over
        /// the duration and leaves color unchanged.
        /// </summary>
        public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) => color = targetColor;
        /// <summary>
        /// Changes the alpha of color at once and ignores the duration; Unity's CrossFadeAlpha
        /// fades the CanvasRenderer's alpha over time and leaves color unchanged.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { var c = color; c.a = alpha; color = c; }
        public virtual void SetNativeSize() { }
    }

    public class MaskableGraphic : Graphic
    {
        public virtual Material GetModifiedMaterial(Material baseMaterial) => baseMaterial;
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        public virtual string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; }
        public float lineSpacing { get; set; } = 1f;
        public VerticalWrapMode verticalOverflow { get; set; }
        /// <summary>No font is measured: a character is taken as fontSize wide and a line as fontSize * lineSpacing high.</summary>
        public float preferredWidth => (text ?? "").Split('\n').Max(l => l.Length) * fontSize;
        public float preferredHeight => (text ?? "").Split('\n').Length * fontSize * lineSpacing;
        public float minWidth => 0;
        public float minHeight => 0;
        public TextGenerator cachedTextGeneratorForLayout { get; } = new TextGenerator();
        public TextGenerationSettings GetGenerationSettings(Vector2 extents) =>
            new TextGenerationSettings { fontSize = fontSize, lineSpacing = lineSpacing, generationExtents = extents, generateOutOfBounds = verticalOverflow == VerticalWrapMode.Overflow };
    }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public override Texture mainTexture => sprite?.texture;
        public override void SetNativeSize()
        {
            if (sprite != null) rectTransform.sizeDelta = sprite.rect.size;
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);
        public override Texture mainTexture => texture;
        public override void SetNativeSize()
        {
            if (texture != null) rectTransform.sizeDelta = new Vector2(texture.width, texture.height);
        }
    }

    public struct ColorBlock
    {
        public Color normalColor { get; set; }
        public Color highlightedColor { get; set; }
        public Color pressedColor { get; set; }
        public Color disabledColor { get; set; }
        public float colorMultiplier { get; set; }
        public float fadeDuration { get; set; }
    }

    public class AnimationTriggers
    {
        public string normalTrigger { get; set; } = "Normal";
        public string highlightedTrigger { get; set; } = "Highlighted";
        public string pressedTrigger { get; set; } = "Pressed";
        public string disabledTrigger { get; set; } = "Disabled";
    }

    /// <summary>No pointer reaches a console run: a selectable is Normal, or Disabled when not interactable.</summary>
    public class Selectable : UIBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }
        protected enum SelectionState { Normal, Highlighted, Pressed, Disabled }

        bool _interactable = true;
        public bool interactable
        {
            get => _interactable;
            set { _interactable = value; if (isActiveAndEnabled) DoStateTransition(currentSelectionState, false); }
        }
        public Graphic targetGraphic { get; set; }
        public Transition transition { get; set; } = Transition.ColorTint;
        public ColorBlock colors { get; set; } = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white,
            pressedColor = Color.white, disabledColor = Color.white, colorMultiplier = 1, fadeDuration = 0.1f };
        public AnimationTriggers animationTriggers { get; set; } = new AnimationTriggers();
        public Animator animator => GetComponent<Animator>();
        protected SelectionState currentSelectionState => IsInteractable() ? SelectionState.Normal : SelectionState.Disabled;
        public virtual bool IsInteractable() => interactable;

        protected override void OnEnable() => DoStateTransition(currentSelectionState, true);

        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            // Only ColorTint is carried out here, so SpriteSwap and Animation do nothing; Unity's
            // Selectable swaps the target Image's sprite or sets the Animator trigger named in
            // animationTriggers.
            if (transition != Transition.ColorTint || targetGraphic == null) return;
            var c = colors;
            var color = state == SelectionState.Disabled ? c.disabledColor : state == SelectionState.Pressed ? c.pressedColor
                : state == SelectionState.Highlighted ? c.highlightedColor : c.normalColor;
            targetGraphic.CrossFadeColor(color * c.colorMultiplier, instant ? 0 : c.fadeDuration, true, true);
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored here, so a click with any button fires onClick; Unity's Button
            // reacts only to the left button.
            if (IsActive() && IsInteractable()) onClick.Invoke();
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> _toggles = new List<Toggle>();
        internal void Register(Toggle t) { if (!_toggles.Contains(t)) _toggles.Add(t); }
        internal void Unregister(Toggle t) => _toggles.Remove(t);
        internal void NotifyToggleOn(Toggle on)
        {
            foreach (var t in _toggles.Where(t => t != on).ToArray()) t.isOn = false;
        }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        public enum ToggleTransition { None, Fade }
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleTransition toggleTransition { get; set; } = ToggleTransition.Fade;
        bool _isOn;
        ToggleGroup _group;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public Graphic graphic { get; set; }
        public ToggleGroup group
        {
            get => _group;
            set { _group?.Unregister(this); _group = value; _group?.Register(this); if (_isOn) _group?.NotifyToggleOn(this); }
        }
        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                if (value) _group?.NotifyToggleOn(this);
                onValueChanged.Invoke(value);
            }
        }
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // eventData is ignored here, so any button flips the toggle; Unity's Toggle reacts
            // only to the left button.
            if (IsActive() && IsInteractable()) isOn = !isOn;
        }
    }

    public class InputField : Selectable
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress }
        public enum InputType { Standard, AutoCorrect, Password }
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }

        string _text = "";
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        /// <summary>
        /// Nothing in this stub raises onEndEdit, so it fires only when a caller invokes it;
        /// Unity's InputField raises it when editing ends.
        /// </summary>
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public Graphic placeholder { get; set; }
        public Text textComponent { get; set; }
        public ContentType contentType { get; set; }
        public LineType lineType { get; set; }
        public CharacterValidation characterValidation { get; set; }
        public int characterLimit { get; set; }
        public TouchScreenKeyboardType keyboardType { get; set; }
        public InputType inputType { get; set; }
        public string text
        {
            get => _text;
            set
            {
                var v = value ?? "";
                // Only characterLimit is applied here; when onValidateInput is set or
                // characterValidation is not None, Unity's InputField also passes each character
                // of the new text through them.
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                if (_text == v) return;
                _text = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(v);
            }
        }
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        public OnValidateInput onValidateInput { get; set; }
    }

    /// <summary>The input field of the engine's UI extension that the game's input fields derive from.</summary>
    public class OcInputField : InputField
    {
        /// <summary>The text each time an edit ends.</summary>
        public IObservable<string> Submitted => new EndEditObservable(onEndEdit);

        sealed class EndEditObservable : IObservable<string>
        {
            readonly SubmitEvent _event;
            public EndEditObservable(SubmitEvent e) { _event = e; }
            public IDisposable Subscribe(IObserver<string> observer)
            {
                UnityAction<string> call = observer.OnNext;
                _event.AddListener(call);
                return new Listener(() => _event.RemoveListener(call));
            }
        }

        sealed class Listener : IDisposable
        {
            Action _remove;
            public Listener(Action remove) { _remove = remove; }
            public void Dispose() { _remove?.Invoke(); _remove = null; }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float _value, _min, _max = 1;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public bool wholeNumbers { get; set; }
        public float minValue { get => _min; set { _min = value; Set(_value); } }
        public float maxValue { get => _max; set { _max = value; Set(_value); } }
        public float value { get => _value; set => Set(value); }
        void Set(float v)
        {
            v = Mathf.Clamp(v, _min, _max);
            if (wholeNumbers) v = Mathf.Round(v);
            if (_value == v) return;
            _value = v;
            onValueChanged.Invoke(v);
        }
    }

    /// <summary>As the engine's: the normalized position is the view's place along the content's hidden length, read from
    /// their bounds (the content's rect in the view's space, grown about its pivot to the view's size where smaller); setting
    /// it moves the content; onValueChanged is raised in LateUpdate when the content's position or either bounds changed
    /// since the last frame.</summary>
    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        Rect _prevView, _prevContent;
        Vector2 _prevPosition;
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
        public RectTransform content { get; set; }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public Vector2 velocity { get; set; }
        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            set { SetNormalizedPosition(value.x, 0); SetNormalizedPosition(value.y, 1); }
        }
        public float horizontalNormalizedPosition { get => GetNormalizedPosition(0); set => SetNormalizedPosition(value, 0); }
        public float verticalNormalizedPosition { get => GetNormalizedPosition(1); set => SetNormalizedPosition(value, 1); }

        RectTransform viewRect => viewport != null ? viewport : transform as RectTransform;

        (Rect view, Rect content) Bounds()
        {
            var view = viewRect.rect;
            var r = content.rect;
            Vector2 a = viewRect.InverseTransformPoint(content.position + Vector3.Scale(content.lossyScale, r.min));
            Vector2 b = viewRect.InverseTransformPoint(content.position + Vector3.Scale(content.lossyScale, r.max));
            var min = new Vector2(Mathf.Min(a.x, b.x), Mathf.Min(a.y, b.y));
            var size = new Vector2(Mathf.Abs(b.x - a.x), Mathf.Abs(b.y - a.y));
            for (var axis = 0; axis < 2; axis++)
                if (view.size[axis] > size[axis])
                {
                    min[axis] -= (view.size[axis] - size[axis]) * content.pivot[axis];
                    size[axis] = view.size[axis];
                }
            return (view, new Rect(min, size));
        }

        float GetNormalizedPosition(int axis)
        {
            if (content == null) return 0;
            var (view, bounds) = Bounds();
            if (bounds.size[axis] <= view.size[axis]) return view.min[axis] > bounds.min[axis] ? 1 : 0;
            return (view.min[axis] - bounds.min[axis]) / (bounds.size[axis] - view.size[axis]);
        }

        void SetNormalizedPosition(float value, int axis)
        {
            if (content == null) return;
            var (view, bounds) = Bounds();
            var position = content.anchoredPosition;
            var moved = position[axis] + view.min[axis] - value * (bounds.size[axis] - view.size[axis]) - bounds.min[axis];
            if (Mathf.Abs(position[axis] - moved) <= 0.01f) return;
            position[axis] = moved;
            content.anchoredPosition = position;
        }

        protected virtual void LateUpdate()
        {
            if (content == null) return;
            var (view, bounds) = Bounds();
            if (view.Equals(_prevView) && bounds.Equals(_prevContent) && content.anchoredPosition == _prevPosition) return;
            (_prevView, _prevContent, _prevPosition) = (view, bounds, content.anchoredPosition);
            onValueChanged.Invoke(normalizedPosition);
        }
        public Scrollbar horizontalScrollbar { get; set; }
        public float scrollSensitivity { get; set; } = 1;
    }

    public class LayoutElement : UIBehaviour, ILayoutElement
    {
        public float minWidth { get; set; } = -1;
        public float preferredWidth { get; set; } = -1;
        public float minHeight { get; set; } = -1;
        public float preferredHeight { get; set; } = -1;
    }

    public class RectMask2D : UIBehaviour { }
    public class Mask : UIBehaviour
    {
        public RectTransform rectTransform => transform as RectTransform ?? gameObject.AddComponent<RectTransform>();
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public int horizontal => left + right;
    }

    public abstract class LayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();
    }

    public class VerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
        public int constraintCount { get; set; } = 2;
    }

}
