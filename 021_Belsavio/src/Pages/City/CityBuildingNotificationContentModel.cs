/*
 * Mirrors a building outline's popup state stream into two bindable properties, PopupState and
 * ShowPopup. The subscription starts on first attach and is kept in Disposables. Until then both
 * properties keep their default values.
 */
using System;
using System.Linq.Expressions;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using Belsavio.Models;

namespace Belsavio.Pages.City
{
    public class CityBuildingNotificationContentModel : DisposeOnDetachingBindableBase
    {
        #region Private Fields

        private BuildingPopupState _popupState;

        private bool _showPopup;

        #endregion Private Fields

        public CityBuildingNotificationContentModel(BuildingOutline outline)
        {
            Outline = outline;
        }

        #region Public Properties

        public BuildingOutline Outline { get; private set; }

        /// <summary>
        /// An equal value returns early, so a repeated state raises no PropertyChanged.
        /// </summary>
        public BuildingPopupState PopupState
        {
            get
            {
                return _popupState;
            }
            private set
            {
                if (_popupState == value)
                {
                    return;
                }

                _popupState = value;
                OnPropertyChanged("PopupState");
            }
        }

        public bool ShowPopup
        {
            get
            {
                return _showPopup;
            }
            private set
            {
                SetProperty(ref _showPopup, value, "ShowPopup");
            }
        }

        #endregion Public Properties

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            Disposables.Add(Outline.GetPopupStateChanged().Subscribe(x => UpdatePopupState(x)));
        }

        #region Public Methods

        /// <summary>
        /// PopupState is assigned first, so ShowPopup is computed from the new state. Example:
        /// CanHealing sets ShowPopup to true, and None sets it to false.
        /// </summary>
        private void UpdatePopupState(BuildingPopupState state)
        {
            PopupState = state;
            ShowPopup = PopupState != BuildingPopupState.None;
        }

        #endregion Public Methods
    }
}
