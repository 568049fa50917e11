/*
 * Shows an empty equipment slot: an icon for its body part, and a Name that is set only while
 * something can be equipped there. Values come from ValiantEquipmentEmptyContentModel. OnStart,
 * run from StartInternal, applies them in three cases: when the data context changes, when the
 * model reports a Part or CanEquip change, and once at start if a data context is already set.
 * Each data context change also moves the object to the end of its siblings.
 */
namespace Belsavio.Pages.Valiant
{
    using UnityEngine;
    using UnityEngine.UI;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
    using Belsavio.DataModels;
    using WelneLio;
    using WelneLio.UI.Controls.BindingTarget;

    [DataContextType(typeof(ValiantEquipmentEmptyContentModel))]
    public class ValiantEquipmentEmptyContent : CommonTangible, IDataContextType
    {
        #region SerializeField

        [SerializeField]
        Image _partImage = null;

        [SerializeField]
        List<Sprite> _partSprites = null;

        #endregion

        #region UIProperty

        Type IDataContextType.DataContextType
        {
            get { return typeof(ValiantEquipmentEmptyContentModel); }
        }

        public new ValiantEquipmentEmptyContentModel ViewModel
        {
            get
            {
                return (ValiantEquipmentEmptyContentModel)DataContext;
            }
        }

        #endregion

        #region ViewBind

        /// <summary>
        /// Both handlers are registered before the immediate apply at the end, so a data context
        /// set before Start is still shown even if no later change event arrives.
        /// </summary>
        void OnStart()
        {
            Action<object> OnChangedDataContext = dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }
                SetPart(ViewModel == null ? default(BodyPart) : ViewModel.Part);
                SetCanEquip(ViewModel == null ? default(bool) : ViewModel.CanEquip);
            };
            DataContextChanged.Subscribe(OnChangedDataContext);

            Action<EventPattern<PropertyChangedEventArgs>> OnSourcePropertyChange = value =>
            {
                // Only the names Part and CanEquip are handled, and they must match the model's
                // property names; any other notification is ignored.
                switch (value.EventArgs.PropertyName)
                {
                    case "Part":
                        SetPart(ViewModel == null ? default(BodyPart) : ViewModel.Part);
                        break;
                    case "CanEquip":
                        SetCanEquip(ViewModel == null ? default(bool) : ViewModel.CanEquip);
                        break;
                }
            };
            SourcePropertyChangedEvent.Subscribe(OnSourcePropertyChange);
			if (ViewModel != null)
			{
                SetPart(ViewModel == null ? default(BodyPart) : ViewModel.Part);
                SetCanEquip(ViewModel == null ? default(bool) : ViewModel.CanEquip);
			}
		}

		#endregion

		#region StartInternal

		protected override void StartInternal()
        {
            base.StartInternal() ;
            OnStart();
        }

        #endregion

        #region MethodSetBinding

        /// <summary>
        /// Builds a sprite name from the enum member's name, so a part named X looks for
        /// PartIcon_X, and that name is handed to SetSprite with _partSprites.
        /// </summary>
        void SetPart(BodyPart value)
        {
            var isActive = "PartIcon_" + value.ToString();
            _partImage.SetSprite(_partSprites, isActive);
        }

        /// <summary>
        /// Name holds the fixed string only while CanEquip is true, and is empty otherwise.
        /// </summary>
        void SetCanEquip(bool value)
        {
            Name = value ? "ValiantEquipmentEmptyContent" : string.Empty;
        }

        #endregion

        #region Extra

        protected override void OnDataContextChanged()
        {
            base.OnDataContextChanged();
            // Moves this content to the end of its parent's children, which in Unity UI puts it
            // after its siblings in layout and drawing order.
            transform.SetAsLastSibling();
        }

        #endregion
    }
}
