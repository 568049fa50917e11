/*
 * Sets the color of every listed graphic, either in one step or as a per-frame fade run as a
 * coroutine. Only one fade runs at a time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Drama
{
    /// <summary>
    /// Tints a set of graphics, at once or over a duration.
    /// </summary>
    public class GraphicColor : MonoBehaviour
    {
        [SerializeField]
        private Graphic[] _graphics = new Graphic[0];

        private Coroutine _fade;

        public void SetColor(Color color, float duration)
        {
            // A new call stops the running fade first, so two coroutines never write the same
            // graphics.
            if (_fade != null)
            {
                StopCoroutine(_fade);
                _fade = null;
            }
            if (duration <= 0)
            {
                foreach (var graphic in _graphics)
                    graphic.color = color;
                return;
            }
            _fade = StartCoroutine(FadeIterator(color, duration));
        }

        private IEnumerator FadeIterator(Color color, float duration)
        {
            // Start colors are captured when the fade begins, so a fade that replaced an earlier
            // one starts from wherever that one left off.
            var from = new Color[_graphics.Length];
            for (int i = 0; i < _graphics.Length; i++)
                from[i] = _graphics[i].color;
            // t grows by frame time. With duration 2 and t = 0.5, each graphic is a quarter of the
            // way to the target.
            for (float t = 0; t < duration; t += Time.deltaTime)
            {
                for (int i = 0; i < _graphics.Length; i++)
                    _graphics[i].color = Color.Lerp(from[i], color, t / duration);
                yield return null;
            }
            // The loop exits before t/duration reaches 1, so the exact target color is set here.
            foreach (var graphic in _graphics)
                graphic.color = color;
            _fade = null;
        }
    }
}
