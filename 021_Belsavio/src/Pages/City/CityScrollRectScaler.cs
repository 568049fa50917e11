/*
 * Resizes a ScrollRect's viewport and content whenever the background camera scale changes. After
 * initialization it waits for the background canvas content to finish moving, records the viewport
 * and content layout as baselines, then subscribes to scale changes. Each change recomputes
 * everything from those baselines rather than from current values, so repeated changes do not
 * compound.
 */
using System;
using System.Threading;
using GeneratedCommon.Tasks;
using Belsavio.Pages;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.City
{
  [RequireComponent(typeof(BackgroundCameraScaler))]
  [RequireComponent(typeof(BackgroundCanvasContent))]
  [RequireComponent(typeof(ScrollRect))]
  public class CityScrollRectScaler : CommonView, IComposite
  {
    ScrollRect _scrollRect;
    BackgroundCanvasContent _canvasContent;
    BackgroundCameraScaler _scaler;
    IScreenSetting _screenSize;
    Vector2 _defaultRectAnchoredPosition;
    Vector2 _defaultRectSizeDelta;
    Vector2 _defaultContentSizeDelta;

    ScrollRect ScrollRect => _scrollRect ?? (_scrollRect = GetComponent<ScrollRect>());
    BackgroundCanvasContent CanvasContent => _canvasContent ?? (_canvasContent = GetComponent<BackgroundCanvasContent>());
    RectTransform Rect => ScrollRect.GetComponent<RectTransform>();
    RectTransform Content => ScrollRect.content;
    
    BackgroundCameraScaler Scaler => _scaler ?? (_scaler = GetComponent<BackgroundCameraScaler>());
    IScreenSetting ScreenSize => _screenSize ?? (_screenSize = this.GetDataBagValue<IScreenSetting>());

    protected override void OnInitialized(CancellationToken ct)
    {
      base.OnInitialized(ct);
      // Baselines are captured only after the move completes, so they reflect the settled layout.
      CanvasContent.AwaitMoveAsync(ct).OnSuccess(() =>
      {
        Initialize();
      }).FireAndForget();
    }

    void Initialize()
    {
      _defaultRectAnchoredPosition = Rect.anchoredPosition;
      _defaultRectSizeDelta = Rect.sizeDelta;
      _defaultContentSizeDelta = Content.sizeDelta;
      // Adding the subscription to Disposables ties its lifetime to the view.
      Disposables.Add(Scaler.ScaleChanged.Subscribe(x =>
      {
        OnScaleChanged(x);
      }));
    }

    void OnScaleChanged(float scale)
    {
      Rect.anchoredPosition = _defaultRectAnchoredPosition / scale;
      Vector2 sizeDelta = _defaultRectSizeDelta / scale;
      // Width keeps its baseline and only height is divided by scale; for example, a baseline of
      // (800, 600) at scale 2 gives (800, 300).
      sizeDelta.x = _defaultRectSizeDelta.x;
      Rect.sizeDelta = sizeDelta;
      // For example, screen (1000, 2000) at scale 2 gives a diff of (-500, -1000), so the content
      // grows by (500, 1000).
      Content.sizeDelta = _defaultContentSizeDelta - GetScreenSizeDiff(scale);
      // The content size has just changed, so both normalized positions are clamped back into
      // 0..1.
      ScrollRect.verticalNormalizedPosition = Mathf.Clamp01(ScrollRect.verticalNormalizedPosition);
      ScrollRect.horizontalNormalizedPosition = Mathf.Clamp01(ScrollRect.horizontalNormalizedPosition);
    }

    Vector2 GetScreenSizeDiff(float scale)
    {
      if (ScreenSize == null)
      {
        return Vector2.zero;
      }
      return ScreenSize.ScreenSize / scale - ScreenSize.ScreenSize;
    }
  }
}
