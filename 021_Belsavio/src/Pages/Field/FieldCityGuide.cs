/*
 * Keeps the field's position label and the home button that points toward the player's city. Each
 * UpdateAngle call writes the camera's cell position into the label, and outside watching mode it
 * checks the city against a range the size of the scroll view minus fixed top and bottom padding.
 * When that check reports a positive radius, the button is placed at the reported point, rotated
 * toward the city and labelled with the distance, which turns red when IsTooFarToMarch is true for
 * it. ShowHomeButton fades the button in or out, and the group's blocksRaycasts flag records which
 * state is current.
 */
using System;
using System.Threading;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Timeline;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    class FieldCityGuide
    {
        private const float TopPadding = 140;
        private const float BottomPadding = 214;
        Text _positionText;
        CanvasGroup _homeButtonGroup;
        Belsavio.CommonButton _homeButton;
        Text _distanceText;
        RangeChecker _checker;

        /// <summary>
        /// Passes through the home button's own Click stream, so subscribers receive clicks
        /// straight from the button.
        /// </summary>
        public IObservable<WelneLio.UI.Controls.ViewEventPattern> HomeButtonClick => _homeButton.Click;

        private SmallMasterOperation _smallMasterOperation;

        PositionIndex _prevPosition = PositionIndex.Invalid;

        /// <summary>
        /// Starts at int.MinValue so that the first distance shown in the window always writes the
        /// distance text.
        /// </summary>
        int _prevDistance = int.MinValue;

        private CancellationTokenSource _cts;
        private readonly bool _isWatching;

        public FieldCityGuide(ScrollRect scrollRect, Text positionText, CanvasGroup homeButtonGroup, Belsavio.CommonButton homeButton, Text distanceText, SmallMasterOperation smallMasterOperation, bool isWatching)
        {
            _positionText = positionText;
            _homeButtonGroup = homeButtonGroup;
            _homeButton = homeButton;
            _distanceText = distanceText;
            _smallMasterOperation = smallMasterOperation;

            var rect = scrollRect.transform.GetComponent<RectTransform>().rect;
            // The range is the scroll rect's size with 354 units of padding removed from its
            // height, so a 750 by 1334 rect gives a 750 by 980 range.
            var size = new Vector(rect.size.x, rect.size.y - (TopPadding + BottomPadding));            
            _checker = new RangeChecker(new WelneLio.Range(new Vector(0, 0), size));
            _isWatching = isWatching;

            // In watching mode the button group is hidden here and UpdateAngle returns before any
            // button logic, so the button stays hidden.
            if (_isWatching)
            {
                if (_homeButtonGroup.gameObject.activeSelf)
                {
                    _homeButtonGroup.gameObject.SetActive(false);
                }
            }
            else
            {
                if (!_homeButtonGroup.gameObject.activeSelf)
                {
                    _homeButtonGroup.gameObject.SetActive(true);
                }
            }
        }

        public void UpdateAngle(PositionVector cameraPosition, Position cityPosition, ConvertMatrix matrix)
        {
            var pos = cameraPosition.ToIndex();
            var updated = pos != _prevPosition;

            _prevPosition = pos;

            // The label is rewritten only when the camera enters a different cell index, not on
            // every call.
            if (_positionText != null && updated)
            {
                _positionText.text = pos.Format();
            }

            if (_isWatching)
            {
                return;
            }
            
            var cameraPos = matrix.Convert(cameraPosition);
            var cityPos = matrix.Convert((PositionIndex) cityPosition);

            _checker.Center = cameraPos;
            _checker.Check(cityPos, out var nearestVector, out var angle);

            var angleDeg = (float)angle.Angle.Degree;

            var distance = (int)PositionVector.GetDistance(cameraPosition, cityPosition.AsVector());

            const float buttonOffsetY = -37;
            // The button is shown only when the angle reported by Check has a positive radius;
            // otherwise its placement and text are left unchanged and it fades out.
            var inWindow = angle.Radius > 0;
            
            if (inWindow)
            {
                // The distance text, and its too-far colour check, are refreshed only when the
                // whole-number distance changes.
                if (_prevDistance != distance)
                {
                    var tooFar = _smallMasterOperation.IsTooFarToMarch(distance);
                    _distanceText.text = tooFar ? distance.ToString().ToRichText(ColorConstants.LightRed) : distance.ToString();
                    _prevDistance = distance;
                }

                // The distance text is flipped by 180 degrees when the angle is zero or negative.
                _distanceText.transform.localEulerAngles = angleDeg > 0 ? Vector3.zero : new Vector3(0, 0, 180);
                // The button's rotation is 90 minus the angle, so an angle of 30 degrees gives a z
                // rotation of 60.
                _homeButton.transform.eulerAngles = new Vector3(0, 0, -angleDeg + 90);
                // The button is placed at the checked point relative to the camera, with Y negated
                // and shifted by 37 units.
                _homeButton.transform.localPosition = new Vector3(nearestVector.X - cameraPos.X, -(nearestVector.Y - cameraPos.Y + buttonOffsetY));
            }

            ShowHomeButton(inWindow, true);
        }

        public void ShowHomeButton(bool shown, bool instant)
        {
            // blocksRaycasts acts as the current shown state, so a call that asks for the state
            // already set returns without starting another fade.
            if (shown == _homeButtonGroup.blocksRaycasts)
            {
                return;
            }
            
            // Cancels a fade still running so that two fades never run on the group at once.
            if (_cts != null)
            {
                _cts.Cancel();
            }
            var cts = _cts = new CancellationTokenSource();
            int intShown = shown ? 1 : 0;
            _homeButtonGroup.FadeAsync(intShown, instant ? 0.0f : 0.1f, cts.Token).Fire(_ => cts.Cancel());
            // Raycast blocking changes at once, before the fade ends, so the button stops taking
            // clicks as soon as it starts to hide.
            _homeButtonGroup.blocksRaycasts = shown;
        }
    }
}
