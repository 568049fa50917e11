/*
 * Extends RectMask2D so the graphics under a container get materials carrying a blur border and an
 * outer-clip flag. ModifyBorder collects the maskable graphics below the container. Any whose
 * material lacks both shader properties gets a per-instance copy of the default or highlighted
 * material. The values are then written into those copies, or into a caller-supplied material.
 * Start applies the stored values once and again on every resize of the container, and OnDestroy
 * ends that subscription and destroys the copies.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UniRx.Triggers;

namespace Belsavio {
  public class AlphaRectMask2D : RectMask2D {
    const string BlurSizePropertyName = "_BlurSize";
    const string OuterClipPropertyName = "_OuterClip";

    /// <summary>
    /// ブラーサイズ
    /// </summary>
    [SerializeField]
    Vector4 _blurSize = Vector4.zero;

    [SerializeField]
    bool _outerClip = false;

    [SerializeField]
    Transform _container;
    Transform Container {
      get {
        return (_container == null) ? this.transform : _container;
      }
    }

    [SerializeField, HideInInspector]
    Material _defaultMaterial;

    /// <summary>
    /// The copy is made from the serialized material on first use, so property changes land on this
    /// mask's copy rather than the shared asset.
    /// </summary>
    Material DefaultMaterial {
      get {
        if (defaultMaterial == null && _defaultMaterial != null) {
          defaultMaterial = new Material(_defaultMaterial);
        }
        defaultMaterial.hideFlags = HideFlags.HideAndDontSave;
        return defaultMaterial;
      }
    }
    [System.NonSerialized]
    Material defaultMaterial;

    [SerializeField, HideInInspector]
    Material _highlightedMaterial;

    Material HighlightedMaterial {
      get {
        if (highlightedMaterial == null && _highlightedMaterial != null) {
          highlightedMaterial = new Material(_highlightedMaterial);
        }
        highlightedMaterial.hideFlags = HideFlags.HideAndDontSave;
        return highlightedMaterial;
      }
    }
    [System.NonSerialized]
    Material highlightedMaterial;

    MaskableGraphic[] _graphics;
    System.IDisposable _disposable;

    protected override void Start() {
      base.Start();

      // A zero blur size skips both the first application and the resize subscription, and so does
      // edit mode.
      if (_blurSize != Vector4.zero && Application.isPlaying) {
        _disposable = Container
          .OnRectTransformDimensionsChangeAsObservable()
          .Subscribe(_ => {
            // Resizes use the stored _outerClip, as the first call does.
            ModifyBorder(_blurSize, _outerClip);
          });
        ModifyBorder(_blurSize, _outerClip);
      }
    }
    /// <summary>
    /// The values map to the vector as x = left, y = bottom, z = right and w = top.
    /// </summary>
    public void ModifyBorder(float left, float bottom, float right, float top, bool outerClip = true) {
      ModifyBorder(new Vector4(left, bottom, right, top), outerClip);
    }
    public void ModifyBorder(Vector4 blurSize, bool outerClip = true, Material material = null) {
      if (!Application.isPlaying)
        return;

      _blurSize = blurSize;
      _outerClip = outerClip;

      _graphics = GetMaskableGraphics();

      if (!_graphics.Any())
        return;

      // A supplied material that has both properties receives the values on its own; the graphics
      // keep their materials, and the internal copies are left unchanged.
      if (material != null && HasShaderProperty(material)) {
        material.SetVector(BlurSizePropertyName, blurSize);
        material.SetInt(OuterClipPropertyName, outerClip ? 1 : 0);
      }
      else {
        SetMaterial(_graphics);
        DefaultMaterial.SetVector(BlurSizePropertyName, blurSize);
        DefaultMaterial.SetInt(OuterClipPropertyName, outerClip ? 1 : 0);
        HighlightedMaterial.SetVector(BlurSizePropertyName, blurSize);
        HighlightedMaterial.SetInt(OuterClipPropertyName, outerClip ? 1 : 0);
      }
    }

    void SetMaterial(MaskableGraphic[] graphics) {
      foreach (var graphic in graphics) {
        if (!HasShaderProperty(graphic.material)) {
          // Only graphics whose material lacks the properties are changed. A material whose name
          // contains "Highlighted" is replaced with the highlighted copy, and any other with the
          // default copy.
          if (graphic.material != null && graphic.material.name.Contains("Highlighted")) {
            graphic.material = HighlightedMaterial;
          }
          else {
            graphic.material = DefaultMaterial;
          }
        }
      }
    }

    MaskableGraphic[] GetMaskableGraphics() {
      return Container
        .GetComponentsInChildren<MaskableGraphic>(true)
        .Where(x => Container.gameObject != x.gameObject).ToArray();
    }

    bool HasShaderProperty(Material material) {
      return material.HasProperty(BlurSizePropertyName) && material.HasProperty(OuterClipPropertyName);
    }

    protected override void OnDestroy() {
      base.OnDestroy();

      if (_disposable != null)
        _disposable.Dispose();

      // The copies belong to this mask, so they are destroyed along with it.
      if (DefaultMaterial != null)
        DestroyImmediate(DefaultMaterial);
      if (HighlightedMaterial != null)
        DestroyImmediate(HighlightedMaterial);
    }
  }
}
