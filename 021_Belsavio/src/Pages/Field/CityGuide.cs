/*
 * Shows the camera's position index and steers the home button that points toward the player's
 * city. It hides the button while watching, and otherwise lays the button on the edge of a check
 * range around the camera. The range is the scroll rect minus the top and bottom padding.
 * UpdateAngle recomputes the button's rotation, position and distance label on each call, and
 * ShowHomeButton fades the button in or out. The Scroller calls UpdateAngle after every scroll and
 * hides the button after scrolling settles.
 */
using System;
using System.Threading;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;

namespace Belsavio.Pages.Field
{
    internal class CityGuide
    {
        private const float TopPadding = 140f;
        private const float BottomPadding = 214f;
        private Text _positionText;
        private CanvasGroup _homeButtonGroup;
        private CommonButton _homeButton;
        private Text _distanceText;
        private RangeChecker _checker;
        private SmallMasterOperation _smallMasterOperation;
        private CancellationTokenSource _cts;

        public CityGuide(ScrollRect scrollRect, Text positionText, CanvasGroup homeButtonGroup, CommonButton homeButton, Text distanceText, SmallMasterOperation smallMasterOperation)
        {
            _positionText = positionText;
            _homeButtonGroup = homeButtonGroup;
            _homeButton = homeButton;
            _distanceText = distanceText;
            _smallMasterOperation = smallMasterOperation;
            var mapSize = scrollRect.transform.GetComponent<RectTransform>().rect;
            // For a 1080x1920 scroll rect, the check range is 1080 by 1920 - 140 - 214 = 1566.
            var checkRange = new Vector(mapSize.size.x, mapSize.size.y - TopPadding - BottomPadding);
            _checker = new RangeChecker(new WelneLio.Range(new Vector(0f, 0f), checkRange));
        }

        public IObservable<ViewEventPattern> HomeButtonClick { get { return _homeButton.Click; } }

        public void UpdateAngle(PositionVector cameraPosition, Position cityPosition, ConvertMatrix matrix, bool isWatching)
        {
            // The position text is refreshed even while watching, before the early return.
            _positionText.text = cameraPosition.ToIndex().Format();
            if (isWatching)
            {
                _homeButtonGroup.gameObject.SetActive(false);
                return;
            }
            _homeButtonGroup.gameObject.SetActive(true);
            var cameraVector = matrix.Convert(cameraPosition);
            var cityVector = matrix.Convert((PositionIndex)cityPosition);
            // The range is recentred on the camera before each check, so rectPosition and polar
            // are relative to the current view.
            _checker.Center = cameraVector;
            Vector rectPosition;
            PolarVector polar;
            _checker.Check(cityVector, out rectPosition, out polar);
            float degree = polar.Angle.Degree;
            int distance = (int)PositionVector.GetDistance(cameraPosition, cityPosition.AsVector());
            float buttonAdjust = -37;
            // A zero radius hides the button through ShowHomeButton(false) and leaves its labels
            // untouched.
            bool isNotOverlapped = polar.Radius > 0;
            if (isNotOverlapped)
            {
                bool isTooFar = _smallMasterOperation.IsTooFarToMarch(distance);
                // The distance turns light red when IsTooFarToMarch reports it is beyond marching
                // range.
                _distanceText.text = isTooFar ? distance.ToString().ToRichText(ColorConstants.LightRed) : distance.ToString();
                // The label is flipped 180 degrees about z when the angle is zero or negative.
                _distanceText.transform.localEulerAngles = degree > 0 ? Vector3.zero : new Vector3(0, 0, 180);
                // An angle of 90 degrees gives no rotation, and an angle of 0 gives 90.
                _homeButton.transform.eulerAngles = new Vector3(0, 0, -degree + 90);
                // Y is inverted after the -37 adjustment. Rect (500,300) with camera (400,200)
                // gives local (100, -63).
                _homeButton.transform.localPosition = new Vector3((rectPosition.X - cameraVector.X), -(rectPosition.Y - cameraVector.Y + buttonAdjust), 0);
            }
            ShowHomeButton(isNotOverlapped, true);
        }

        /// <summary>
        /// blocksRaycasts serves as the current shown state, so a repeated request returns early
        /// and does not restart the fade.
        /// </summary>
        public void ShowHomeButton(bool shown, bool instant)
        {
            if (shown == _homeButtonGroup.blocksRaycasts)
            {
                return;
            }
            // Cancelling the previous fade keeps two fades from fighting over alpha.
            if (_cts != null)
            {
                _cts.Cancel();
            }
            _cts = new CancellationTokenSource();
            float alpha = shown ? 1f : 0f;
            float duration = instant ? 0.0f : 0.1f;
            _homeButtonGroup.FadeAsync(alpha, duration, _cts.Token).FireAndForget();
            _homeButtonGroup.blocksRaycasts = shown;
        }
    }
}
