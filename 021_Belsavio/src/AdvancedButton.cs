/*
 * Extends the UI button so that a state change tints a whole set of graphics rather than the
 * target graphic alone, and fires animator triggers in the same pass. The set comes from the
 * serialized list when it has entries; otherwise it is every Graphic under this object, inactive
 * ones included. The set is cached until ResetGraphics rebuilds it. DoStateTransition picks the
 * colour and trigger for the new state, StartColorTween fades each graphic, and TriggerAnimation
 * fires the matching trigger.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


namespace Belsavio {
  public class AdvancedButton : Button {


    // ===========================================================


    // 全てのコンポーネントを対象にしたい場合は空のままにしてください
    [SerializeField]
    List<Graphic> _targetGraphics;

    /// <summary>
    /// Loaded by the context-menu reset. ColorBlock is a struct, so assigning it copies it, and
    /// later edits to colors leave this preset unchanged.
    /// </summary>
    public static ColorBlock DefaultColors = new ColorBlock {
      normalColor = new Color(0.5f, 0.5f, 0.5f),
      highlightedColor = new Color(0.5f, 0.5f, 0.5f),
      pressedColor = new Color(0.6f, 0.6f, 0.6f),
      disabledColor = new Color(0.3f, 0.3f, 0.3f),
      colorMultiplier = 1f,
      fadeDuration = 0.1f
    };

    /// <summary>
    /// Darker counterpart of DefaultColors: normal and highlighted are 0.3 grey instead of 0.5, and
    /// pressed is 0.4 instead of 0.6.
    /// </summary>
    public static ColorBlock GrayoutColors = new ColorBlock {
      normalColor = new Color(0.3f, 0.3f, 0.3f),
      highlightedColor = new Color(0.3f, 0.3f, 0.3f),
      pressedColor = new Color(0.4f, 0.4f, 0.4f),
      disabledColor = new Color(0.3f, 0.3f, 0.3f),
      colorMultiplier = 1f,
      fadeDuration = 0.1f
    };

    List<Graphic> _graphics;

    /// <summary>
    /// The list is rebuilt only while the cache has no entries, so graphics added under this object
    /// after the first build stay untinted until ResetGraphics runs.
    /// </summary>
    List<Graphic> Graphics {
      get {
        if (!_graphics.EmptyIfNull().Any()) {
          UpdateGraphics();
        }
        return _graphics;
      }
    }

    /// <summary>
    /// Call this after the hierarchy or the target list changes. It rebuilds the set and reapplies
    /// the current state's colour at once, with no fade.
    /// </summary>
    public void ResetGraphics() {
      UpdateGraphics();
      DoStateTransition(currentSelectionState, true);
    }


    // ===========================================================


    void UpdateGraphics() {
      if (_targetGraphics.EmptyIfNull().Any()) {
        _graphics = _targetGraphics;
      }
      else {
        _graphics = new List<Graphic>();
        GetComponentsInChildren<Graphic>(true, _graphics);
      }
    }

    Color GetColor() {
      switch (currentSelectionState) {
        case SelectionState.Normal:
          return colors.normalColor;
        case SelectionState.Highlighted:
          return colors.highlightedColor;
        case SelectionState.Pressed:
          return colors.pressedColor;
        case SelectionState.Disabled:
          return colors.disabledColor;
        default:
          return Color.black;
      }
    }

    /// <summary>
    /// The base call performs the standard transition. The extra tint and triggers run only in
    /// ColorTint mode and only while the object is active in the hierarchy.
    /// </summary>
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
            StartColorTween(color * colors.colorMultiplier, instant);
            if (animator != null)
              TriggerAnimation(triggername);
            break;
        }
      }
    }

    void StartColorTween(Color targetColor, bool instant) {
      if (Graphics.Any()) {
        foreach (var graphic in Graphics) {
          // The target graphic is skipped here because the base transition already tints it.
          if (graphic != targetGraphic)
            StartColorTweenInternal(graphic, targetColor, instant);
        }
      }
    }

    void StartColorTweenInternal(Graphic graphic, Color targetColor, bool instant) {
      if (graphic == null) {
        return;
      }
      // Text gets double the colour, so a 0.5 grey state colour reaches 1.0 on text while other
      // graphics take 0.5. Instant transitions use a fade of zero seconds.
      var color = graphic as Text == null ? targetColor : targetColor * 2;
      graphic.CrossFadeColor(color, instant ? 0f : colors.fadeDuration, true, true);
    }

    void TriggerAnimation(string triggername) {
      if (animator == null || !animator.enabled || !animator.isActiveAndEnabled || animator.runtimeAnimatorController == null || string.IsNullOrEmpty(triggername))
        return;

      // All four triggers are cleared first, so a trigger left set by an earlier state cannot fire
      // after the new one.
      animator.ResetTrigger(animationTriggers.normalTrigger);
      animator.ResetTrigger(animationTriggers.pressedTrigger);
      animator.ResetTrigger(animationTriggers.highlightedTrigger);
      animator.ResetTrigger(animationTriggers.disabledTrigger);

      animator.SetTrigger(triggername);
    }


    // ===========================================================


    [ContextMenu("Reset to Half Color")]
    public void RestButtonColor() {
      transition = Transition.ColorTint;
      colors = DefaultColors;
    }


  }
}
