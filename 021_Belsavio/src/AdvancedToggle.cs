/*
 * Extends the UI toggle so its on/off state shows as colour on a set of graphics, with optional
 * sprite swapping and a separate click event. It also takes part in a parent lookup through
 * IComposite. The graphic set is chosen and cached as in the button variant. OnEnable and Start
 * apply the colour instantly. A value-change listener, added in OnEnable and removed in OnDisable,
 * reapplies the colour whenever isOn changes. Each pass swaps the sprite, multiplies the colour
 * for the off state and hides the check graphics while off.
 */
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using System.Collections.Generic;
using System.Linq;
using UniRx.Triggers;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Belsavio {
  public class AdvancedToggle : Toggle, IComposite, IPointerClickHandler, IAssetConsumer, IAudioConsumer {

    /// <summary>
    /// UIに反映させる際の設定
    /// </summary>
    [System.Serializable]
    struct SwapSpriteProperty {
      [SerializeField]
      Image _target;
      [SerializeField]
      Sprite _on;
      [SerializeField]
      Sprite _off;

      public Image Target {
        get { return _target; }
        set { _target = value; }
      }

      public Sprite On {
        get { return _on; }
        set { _on = value; }
      }
      public Sprite Off {
        get { return _off; }
        set { _off = value; }
      }
    }


    /// <summary>
    /// SwapSprite uses these values only when both sprites are set. Without a Target, the Image on
    /// targetGraphic receives the sprite.
    /// </summary>
    [SerializeField]
    SwapSpriteProperty _swapSprite;

    // 全てのコンポーネントを対象にしたい場合は空のままにしてください
    [SerializeField]
    List<Graphic> _targetGraphics;

    /// <summary>
    /// On時に表示する対象
    /// </summary>
    [SerializeField]
    List<Graphic> _toggleGraphics;

    /// <summary>
    /// Off時に乗算する色
    /// </summary>
    [SerializeField]
    Color _offColorMultiplier = new Color(1, 1, 1, 1);

    List<Graphic> _graphics;
    /// <summary>
    /// The delegate is kept so that OnDisable removes the same one OnEnable added; a new delegate
    /// is created on each enable.
    /// </summary>
    UnityAction<bool> _onValueChanged;

    /// <summary>
    /// クリックされた時に発行するイベント
    /// </summary>
    [SerializeField]
    ToggleClickedEvent _onClick = new ToggleClickedEvent();

    /// <summary>
    /// クリックされた際のイベント
    /// </summary>
    public ToggleClickedEvent onClick {
      get { return _onClick; }
      set { _onClick = value; }
    }

    /// <summary>
    /// クリックされた際のイベントクラス
    /// </summary>
    [System.Serializable]
    public class ToggleClickedEvent : UnityEvent { }

    List<Graphic> Graphics {
      get {
        if (!_graphics.EmptyIfNull().Any()) {
          UpdateGraphics();
        }
        return _graphics;
      }
    }

    Dictionary<string, object> _dataBag = new Dictionary<string, object>();
    Dictionary<string, object> IComposite.DataBag {
      get {
        return _dataBag;
      }
    }

    /// <summary>
    /// Returns the IComposite components on the nearest ancestor that has any, passing over
    /// ancestors without one. If no ancestor has one, it returns those on a FrameworkRootElement
    /// found in the scene, and otherwise an empty sequence.
    /// </summary>
    IEnumerable<IComposite> IComposite.Parents {
      get {
        for (var parent = transform.parent; parent != null; parent = parent.parent) {
          var parents = parent.GetComponents<IComposite>().ToArray();
          if (parents.Any()) {
            return parents;
          }
        }
        var frameworkRootElement = FindObjectOfType<FrameworkRootElement>();
        if (frameworkRootElement != null) {
          var parents = frameworkRootElement.GetComponents<IComposite>().ToArray();
          if (parents.Any()) {
            return parents;
          }
        }
        return Enumerable.Empty<IComposite>();
      }
    }

    #region Mono

    protected override void OnEnable() {
      base.OnEnable();
      PlayEffect(true);

      // With ToggleTransition.None the change applies at once; with any other setting it fades
      // over fadeDuration.
      _onValueChanged = (value) => {
        PlayEffect(toggleTransition == ToggleTransition.None);
      };
      onValueChanged.AddListener(_onValueChanged);
    }
    protected override void Start() {
      base.Start();
      PlayEffect(true);
    }

    protected override void OnDisable() {
      base.OnDisable();
      onValueChanged.RemoveListener(_onValueChanged);
    }

    /// <summary>
    /// For a left click, the base call flips isOn and raises onValueChanged before Press runs, so
    /// onClick listeners already see the new value.
    /// </summary>
    public override void OnPointerClick(PointerEventData eventData) {
      base.OnPointerClick(eventData);
      Press();
    }

    /// <summary>
    /// This is the same active and interactable check the base toggle applies before flipping.
    /// </summary>
    void Press() {
      if (!IsActive() || !IsInteractable())
        return;

      _onClick.Invoke();
    }
    #endregion Mono

    void UpdateGraphics() {
      if (_targetGraphics.EmptyIfNull().Any()) {
        _graphics = _targetGraphics;
      }
      else {
        _graphics = new List<Graphic>();
        GetComponentsInChildren<Graphic>(true, _graphics);
      }
    }

    protected override void DoStateTransition(SelectionState state, bool instant) {
      base.DoStateTransition(state, instant);

      Color color;
      string triggername;

      switch (state) {
        case SelectionState.Normal:
          color = colors.normalColor;
          triggername = animationTriggers.normalTrigger;
          break;
        case SelectionState.Highlighted:
          color = colors.highlightedColor;
          triggername = animationTriggers.highlightedTrigger;
          break;
        case SelectionState.Pressed:
          color = colors.pressedColor;
          triggername = animationTriggers.pressedTrigger;
          break;
        case SelectionState.Disabled:
          color = colors.disabledColor;
          triggername = animationTriggers.disabledTrigger;
          break;
        default:
          color = Color.black;
          triggername = string.Empty;
          break;
      }

      if (gameObject.activeInHierarchy) {
        switch (transition) {
          case Transition.ColorTint:
            // Unlike the button variant, this does not exclude the target graphic, and the off
            // multiplier and hidden check graphics apply on top of the state colour.
            StartColorTween(color * colors.colorMultiplier, instant);
            if (animator != null)
              TriggerAnimation(triggername);
            break;
        }
      }
    }

    void SwapSprite(bool isOn) {
      if (_swapSprite.On != null && _swapSprite.Off != null) {
        var target = _swapSprite.Target;
        target = (target == null) ? targetGraphic.GetComponent<Image>() : target;
        if (target != null) {
          target.sprite = isOn ? _swapSprite.On : _swapSprite.Off;
        }
      }
    }

    /// <summary>
    /// Always fades toward normalColor, whatever the current selection state.
    /// </summary>
    void PlayEffect(bool instant) {
      StartColorTween(colors.normalColor, instant);
    }

    void StartColorTween(Color targetColor, bool instant) {
      if (Graphics.Any()) {
        foreach (var graphic in Graphics) {
          if (graphic == null) {
            return;
          }
          SwapSprite(isOn);

          // Worked example with normal 0.5 grey, the toggle off and a multiplier of (0.5, 0.5,
          // 0.5, 1): an Image ends at 0.25 grey, while a Text is first doubled to 1.0 and then
          // multiplied to 0.5.
          var color = graphic as Text == null ? targetColor : targetColor * 2;
          color = isOn ? color : color * _offColorMultiplier;
          // The toggle's check graphic and any graphic listed in _toggleGraphics keep their alpha
          // while on and drop to alpha 0 while off, which hides them.
          if (graphic == this.graphic || (_toggleGraphics != null && _toggleGraphics.Contains(graphic))) {
            color.a = isOn ? color.a : 0;
          }
          graphic.CrossFadeColor(color, instant ? 0f : colors.fadeDuration, true, true);
        }
      }
    }

    void TriggerAnimation(string triggername) {
      if (animator == null || !animator.enabled || !animator.isActiveAndEnabled || animator.runtimeAnimatorController == null || string.IsNullOrEmpty(triggername))
        return;

      animator.ResetTrigger(animationTriggers.normalTrigger);
      animator.ResetTrigger(animationTriggers.pressedTrigger);
      animator.ResetTrigger(animationTriggers.highlightedTrigger);
      animator.ResetTrigger(animationTriggers.disabledTrigger);

      animator.SetTrigger(triggername);
    }

    /// <summary>
    /// 色変更
    /// </summary>
    [ContextMenu("Reset to Half Color")]
    void RestButtonColor() {
      transition = Transition.ColorTint;
      // Unlike the button preset, pressed is 0.54 grey and fadeDuration is 0, so tint changes snap
      // instantly.
      colors = new ColorBlock {
        normalColor = new Color(0.5f, 0.5f, 0.5f),
        highlightedColor = new Color(0.5f, 0.5f, 0.5f),
        pressedColor = new Color(0.54f, 0.54f, 0.54f),
        disabledColor = new Color(0.3f, 0.3f, 0.3f),
        colorMultiplier = 1,
        fadeDuration = 0
      };
    }
  }
}
