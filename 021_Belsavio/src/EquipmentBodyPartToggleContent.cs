/*
 * Displays one equipment body-part toggle: a label, a checkmark and a dimmable content group bound
 * to an EquipmentBodyPartToggleContentModel. OnStart pushes IsSelected, DisplayName and IsEnabled
 * into the view when a model is set. It pushes them again one at a time when the model reports a
 * change to that property. BodyPart has no visual here.
 */
using System;
using System.ComponentModel;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using SystemAsync;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    /// <summary>
    /// A Button must sit on the same GameObject, and Unity adds one when this component is added
    /// without it.
    /// </summary>
    [RequireComponent(typeof(Button))]
    [DataContextType(typeof(EquipmentBodyPartToggleContentModel))]
    public class EquipmentBodyPartToggleContent : CommonTangibleView, IDataContextType
    {
        [SerializeField]
        private CanvasGroup _contentCanvasGroup;

        [SerializeField]
        private Text _labelText;

        [SerializeField]
        private Image _checkmarkImage;

        #region Properties

        Type IDataContextType.DataContextType
        {
            get { return typeof(EquipmentBodyPartToggleContentModel); }
        }

        public EquipmentBodyPartToggleContentModel ViewModel
        {
            // NOTE: 型による分離を避けるためにキャストする
            get { return (EquipmentBodyPartToggleContentModel)DataContext; }
        }

        #endregion // Properties

        #region Methods

        #region Start

        /// <summary>
        /// Runs once from StartInternal. The two subscriptions follow model swaps and property
        /// changes, and the final block applies a model already assigned when Start runs.
        /// </summary>
        private void OnStart()
        {
            // データコンテキストが変更された時
            DataContextChanged
                .Subscribe(dc =>
                {
                    // A null model is ignored, so the toggle keeps showing the previous model's
                    // values.
                    if (ViewModel == null) return;
                    SetIsSelected(ViewModel == null ? default(bool) : ViewModel.IsSelected);
                    SetDisplayName(ViewModel == null ? null : ViewModel.DisplayName);
                    SetIsEnabled(ViewModel == null ? default(bool) : ViewModel.IsEnabled);
                });

            // 関連プロパティが変更された時
            SourcePropertyChangedEvent
                .Subscribe(value =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case "IsSelected":
                            SetIsSelected(ViewModel == null ? default(bool) : ViewModel.IsSelected);
                            break;
                        // BodyPart changes are ignored because nothing in this view displays it.
                        case "BodyPart":
                            break;
                        case "DisplayName":
                            SetDisplayName(ViewModel == null ? null : ViewModel.DisplayName);
                            break;
                        case "IsEnabled":
                            SetIsEnabled(ViewModel == null ? default(bool) : ViewModel.IsEnabled);
                            break;
                    }
                });

            // 管理コードから設定された場合
            if (ViewModel != null)
            {
                SetIsSelected(ViewModel == null ? default(bool) : ViewModel.IsSelected);
                SetDisplayName(ViewModel == null ? null : ViewModel.DisplayName);
                SetIsEnabled(ViewModel == null ? default(bool) : ViewModel.IsEnabled);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        #endregion

        private void SetDisplayName(String value)
        {
            _labelText.text = value;
        }

        /// <summary>
        /// Updates the base IsEnabled as well as the canvas group. A disabled toggle ignores input
        /// and is drawn at half opacity; enabling it restores full opacity.
        /// </summary>
        private void SetIsEnabled(bool value)
        {
            IsEnabled = value;

            _contentCanvasGroup.interactable = value;
            _contentCanvasGroup.alpha = value ? 1.0f : 0.5f;
        }

        /// <summary>
        /// Selection shows only through the checkmark's visibility; the label and the alpha are
        /// left unchanged.
        /// </summary>
        private void SetIsSelected(bool value)
        {
            _checkmarkImage.gameObject.SetActive(value);
        }

        #endregion // Methods
    }
}
