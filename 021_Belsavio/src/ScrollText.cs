/*
 * Scrolls a text horizontally inside a ScrollRect in a repeating loop. SetText hides the text at
 * once, replaces it and restarts the loop, cancelling the previous token first so an earlier loop
 * stops when its token is checked. Each pass resets to the left, waits, shows the text and stops
 * if the content fits; otherwise it waits, moves the scrollbar to the end frame by frame, waits,
 * fades out and starts again.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class ScrollText : CommonView
{
    [SerializeField]
    private ScrollRect _scrollRect;

    [SerializeField]
    private Text _scrollText;

    private CancellationTokenSource _cts;

    private void Cancel()
    {
        if (_cts != null)
        {
            _cts.Cancel();
        }
    }

    public void SetText(string text)
    {
        // A zero-duration fade hides the text immediately, and it is shown again only after the
        // first delay in the loop.
        _scrollText.CrossFadeAlpha(0, 0, true);
        _scrollText.text = text;

        Scroll();
    }

    private void Scroll()
    {
        // Cancels the token of any loop already running for earlier text before a new source
        // replaces it.
        Cancel();
        _cts = new CancellationTokenSource();

        TaskHelper.StartCoroutine(ScrollIterator(_cts.Token).TakeUntilDestroyed(this), null).FireAndForget();
    }

    private IEnumerator ScrollIterator(CancellationToken ct)
    {
        while (!ct.IsCancellationRequested)
        {
            var bar = _scrollRect.horizontalScrollbar;
            var rect = _scrollRect.content;
            _scrollRect.horizontalNormalizedPosition = 0;

            // 시작하자마자 rect 위치가 바뀐 시점을 알 수 없음
            yield return Task.Delay(100, ct);
            if (ct.IsCancellationRequested) yield break;

            _scrollText.CrossFadeAlpha(1, 0, true);

            // A size of 1 means the handle fills the track, so the text fits and stays shown
            // without scrolling.
            if (bar.size == 1)
            {
                yield break;
            }

            rect.anchoredPosition = new Vector2(rect.sizeDelta.x * 2, 0);

            yield return Task.Delay(3000, ct); // 대기
            if (ct.IsCancellationRequested) yield break;

            while (bar.value != 1)
            {
                // Each frame adds 1/400 of the handle size; with a size of 0.5 that is 0.00125 per
                // frame.
                bar.value += bar.size / 400;
                yield return null;
            }

            yield return Task.Delay(3000, ct);
            if (ct.IsCancellationRequested) yield break;
            // A 0.1 s fade out and a 600 ms pause come before the loop resets to the start.
            _scrollText.CrossFadeAlpha(0, 0.1f, true);
            yield return Task.Delay(600, ct);
        }
    }
}
