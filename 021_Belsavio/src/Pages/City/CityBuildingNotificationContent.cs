/*
 * Shows a building's notification button with an icon for its popup state. A click is forwarded
 * through _Click with this view. PopupState and ShowPopup are pushed from
 * CityBuildingNotificationContentModel when the data is set, and again on matching source property
 * changes. The icon is loaded asynchronously through the asset manager and is not awaited.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Concurrency;
using Belsavio;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using WelneLio;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.City
{
	[DataContextType(typeof(CityBuildingNotificationContentModel))]
	public class CityBuildingNotificationContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
        #region Private Fields

        #region Inspector Assigned Fields

        [SerializeField]
        private CommonButton _notificationButton;

        [SerializeField]
        private Image _iconImage;

        #endregion Inspector Assigned Fields

        #endregion Private Fields

        public CityBuildingNotificationContent()
            : base()
        {
        }

        #region Public Properties

        Type IDataContextType.DataContextType 
        {
            get
            {
                return typeof(CityBuildingNotificationContentModel);
            }
        }


        /// <summary>
        /// The click subscription is made after the base start, once the button is available.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            _notificationButton.Click.Subscribe(_ =>
            {
                _Click.OnNext(this);
            });
        }

        /// <summary>
        /// Starts the icon load and returns without waiting, so the icon can appear after the
        /// setter returns.
        /// </summary>
        [BindingProperty("PopupState")]
        public BuildingPopupState PopupState
        {
            set 
            {
                _iconImage.SetBuildingPopupStateIconAsync(this.GetAssetManager(), value).FireAndForget();
            }
        }

        /// <summary>
        /// Shows or hides the whole button object.
        /// </summary>
        [BindingProperty("ShowPopup")]
        public bool ShowPopup
        {
            set 
            {
                _notificationButton.gameObject.SetActive(value);
            }
        }

        public CityBuildingNotificationContentModel ViewModel
        {
            get { return (CityBuildingNotificationContentModel)DataContext; }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// A null source, or a destroyed component, returns before the base runs. A source of the
        /// wrong type throws InvalidCastException. The base runs first, then both values are
        /// pushed.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }

            var s = source as CityBuildingNotificationContentModel;
            if (s == null)
            {
                throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.Pages.City.CityBuildingNotificationContentModel");
            }

            base.SetData(source);

            SetData(s);
        }

        /// <summary>
        /// PopupState is pushed before ShowPopup, so the icon load starts before the button is
        /// shown.
        /// </summary>
        private void SetData(CityBuildingNotificationContentModel data)
        {
            PopupState = data.PopupState;
            ShowPopup = data.ShowPopup;
        }
        #endregion Public Methods

        #region Events Handling

        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var b = this.DataContext as CityBuildingNotificationContentModel;
            if (b == null)
            {
                return;
            }
        }

        /// <summary>
        /// PopupState and ShowPopup are each handled only under their own property name.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var b = this.DataContext as CityBuildingNotificationContentModel;
            if (b == null)
            {
                return;
            }
            if (e.PropertyName == "PopupState")
            {
                PopupState = b.PopupState;
            }
            if (e.PropertyName == "ShowPopup")
            {
                ShowPopup = b.ShowPopup;
            }
        }
        #endregion Events Handling
    }
}
