/*
 * Shows one point acquisition condition as a description label and a point value. When the view
 * starts, it binds the data context it already has. It also rebinds each time the data context
 * changes to a non-null condition. A change to null leaves both texts as they were.
 */
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.DataModels;

namespace Belsavio.Pages.Event
{
    [DataContextType(typeof(PointAcquisitionCondition))]
    public class EventDetailDescriptionChildContent : CommonView, IDataContextType
    {
        #region inspector
        [SerializeField]
        private Text _labelText = default(Text);

        [SerializeField]
        private Text _valueText = default(Text);
        #endregion

        Type IDataContextType.DataContextType
        {
            get { return typeof(PointAcquisitionCondition); }
        }

        public PointAcquisitionCondition ViewModel
        {
            get
            {
                return (PointAcquisitionCondition)DataContext;
            }
        }

        private void OnStart()
        {
            // The handler is subscribed before the initial bind, so later context changes also
            // refresh the texts.
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null) return;
                SetBindingThis(ViewModel);
            });

            if (ViewModel != null)
                SetBindingThis(ViewModel);
        }

        /// <summary>
        /// Base start logic runs first, then the binding hooks are set up.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        private void SetBindingThis(PointAcquisitionCondition value)
        {
            _labelText.text = value.Description;
            // The point is turned into text with ToSeparateString, not plain ToString.
            _valueText.text = value.Point.ToSeparateString();
        }
    }
}
