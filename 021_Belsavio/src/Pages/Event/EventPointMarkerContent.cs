/*
 * Places a marker along a track inside a ListView and optionally shows a point value beside it.
 * SetData checks the source's type, hands it to the base class, then applies the point text and
 * position once. The marker sits at ProgressValue times the parent list view's width. Both
 * property-change overrides do nothing beyond the base call and a type check.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using UnityEngine;
using UnityEngine.UI;
using System.ComponentModel;
using Belsavio.DataModels;


namespace Belsavio.Pages.Event
{
    [DataContextType(typeof(EventPointMarkerViewModel))]
    public class EventPointMarkerContent : CommonView, IDataContextType
    {
        [SerializeField]
        private GameObject _pointGroup;
        [SerializeField]
        private Text _pointText;

        public EventPointMarkerContent()
        {}

        #region DataContextType

        Type IDataContextType.DataContextType { get { return typeof(EventPointMarkerViewModel); } }

        private void OnDataInitialized(EventPointMarkerViewModel data)
        {
            // Point is nullable: null hides the whole point group, but the marker is still
            // positioned.
            if (data.Point != null)
            {
                _pointGroup.SetActive(true);
                _pointText.text = data.Point.Value.ToSeparateString();
            }
            else
            {
                _pointGroup.SetActive(false);
            }

            SetMarker(data.ProgressValue);
        }

        /// <summary>
        /// The value is a fraction of the parent's width: a 400-wide parent and 0.25 give x = 100.
        /// Nothing clamps it, so values outside 0–1 land off the track.
        /// </summary>
        private void SetMarker(float value)
        {
            // This uses Unity's overloaded bool test, so a destroyed component returns early.
            if (!this) return;

            var rectTransform = GetComponent<RectTransform>();
            var parent = GetComponentInParent<ListView>();
            // Without an enclosing ListView the marker keeps its current position.
            if (!parent) return;

            var parentSize = parent.GetComponent<RectTransform>().rect.size;
            rectTransform.anchoredPosition = new Vector2(parentSize.x * value, 0);
            // The width is fixed at 6 units. A zero height delta makes the height follow the
            // anchors.
            rectTransform.sizeDelta = new Vector2(6, 0);
        }

        public EventPointMarkerViewModel ViewModel
        {
            get { return (EventPointMarkerViewModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // A null source is ignored, and the previous data stays displayed.
            if (source == null) return;
            if (!this) return;

            // A source of the wrong type throws, naming its actual type, before base.SetData runs.
            var viewModel = source as EventPointMarkerViewModel;
            if (viewModel == null)
                throw new InvalidCastException(string.Format("{0} can't cast Belsavio.Pages.Event.EventPointMarkerViewModel", source.GetType()));

            base.SetData(source);
            SetData(viewModel);
        }

        private void SetData(EventPointMarkerViewModel data)
        {
            OnDataInitialized(data);
        }

        #endregion

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = DataContext as EventPointMarkerViewModel;
            if (viewModel == null) return;
        }

        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var viewModel = DataContext as EventPointMarkerViewModel;
            if (viewModel == null) return;
        }
    }
}
