/*
 * A toggle item for one rally gathering duration in a list. It shows ActualDurationSeconds as a
 * digital time label, and when switched on it emits itself through _Click. At start it joins the
 * nearest ToggleGroup among its parents, so turning one item on turns off the others in that
 * group. OnStart subscribes to context replacement and property changes, then applies any model
 * already set.
 */
using System;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio.DataModels;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(RallyAttackPromotionDurationInfo))]
    public class FieldRallyAttackPromotionDurationContent : CommonView, IDataContextType, IToggleContent
    {
        public FieldRallyAttackPromotionDurationContent()
        {
        }

        #region Properties

        Type IDataContextType.DataContextType
        {
            get { return typeof(RallyAttackPromotionDurationInfo); }
        }

        public RallyAttackPromotionDurationInfo ViewModel
        {
            get { return (RallyAttackPromotionDurationInfo)DataContext; }
        }

        #endregion

        /// <summary>
        /// Context-changed and initial paths skip when there is no model, so no toggle subscription
        /// is added without one.
        /// </summary>
        void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (this.ViewModel == null)
                        return;
                    SetBindingThis(ViewModel);
                    SetActualDurationSeconds(ViewModel != null ? ViewModel.ActualDurationSeconds : 0);
                });
            this.SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        // A change to Id is matched but leaves the label as it is.
                        case "Id":
                            break;
                        case "ActualDurationSeconds":
                            SetActualDurationSeconds(ViewModel != null ? ViewModel.ActualDurationSeconds : 0);
                            break;
                    }
                });
            if (this.ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetActualDurationSeconds(ViewModel != null ? ViewModel.ActualDurationSeconds : 0);
            }
        }

        #region IToggleContent

        /// <summary>
        /// Passes straight through to the toggle, so whoever owns the selection can read or set the
        /// state without going through a click.
        /// </summary>
        public bool IsOn
        {
            get { return _durationToggle.IsOn; }
            set { _durationToggle.IsOn = value; }
        }

        #endregion

        #region Visual

        [SerializeField]
        CommonToggle _durationToggle;

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
            // GetComponentInParent checks this object and then its ancestors. If none has a
            // ToggleGroup, the group is null and the toggle acts on its own.
            var toggleGroup = this.GetComponentInParent<ToggleGroup>();
            _durationToggle.UIToggle.group = toggleGroup;
        }

        void SetBindingThis(RallyAttackPromotionDurationInfo value)
        {
            // Only a switch to on is forwarded. Being switched off, for example when another
            // toggle in the group is chosen, emits nothing.
            DataContextDisposables
                .Add(_durationToggle.IsOnChanged
                    .Subscribe(isOn =>
                    {
                        if (isOn)
                            _Click.OnNext(this);
                    }));
        }

        void SetActualDurationSeconds(int value)
        {
            // For example, 300 seconds becomes a five-minute TimeSpan and is shown in
            // FormatDigital's format.
            var actualDuration = TimeSpan.FromSeconds(value);
            _durationToggle.Label = actualDuration.FormatDigital();
        }
        #endregion
    }
}
