/*
 * Dialog in which the user picks an item sort type and an ascending or descending order, and gets
 * back an ItemSort. StartInternal sets the localized labels and sounds and wires the footer
 * buttons, then calls OnStart to bind the model. Binding copies the model's SortType into
 * _sortType, shows a toggle for each offered type, and sets the order toggles from IsDescending.
 * Switching a type toggle on updates _sortType, and choosing Slot disables the order controls.
 * Sort closes with a new ItemSort only when the type or order differs from the model; otherwise it
 * closes with no result, as Cancel does.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using static Belsavio.DataModels.ItemSortType;
namespace Belsavio
{
	[DataContextType(typeof(InventorySortDialogModel))]
    public partial class InventorySortDialog : ResultDialogBase<ItemSort>, IDataContextType
    {
	    [SerializeField]
	    private Text _titleText;
	    /// <summary>
	    /// Group that the SortType setter makes non-interactive and half transparent when Slot is
	    /// chosen.
	    /// </summary>
	    [SerializeField]
	    private CanvasGroup _orderCanvasGroup;
	    /// <summary>
	    /// Index 0 is read as the ascending toggle and index 1 as the descending toggle.
	    /// </summary>
	    [SerializeField]
	    private List<CommonToggle> _orderToggles;
	    /// <summary>
	    /// Indexed by the integer value of ItemSortType, because InitializeToggle casts the index
	    /// back to the enum, so the list order must match the enum values.
	    /// </summary>
	    [SerializeField]
	    private List<CommonToggle> _typeToggles;
	    /// <summary>
	    /// Index 0 is Cancel and index 1 is Sort.
	    /// </summary>
	    [SerializeField]
	    private List<CommonButton> _footerButtons;
	    /// <summary>
	    /// Sort type currently chosen in the dialog, compared with the model's SortType when Sort
	    /// is pressed.
	    /// </summary>
	    private ItemSortType _sortType;

	    Type IDataContextType.DataContextType
	    {
		    get
		    {
			    return typeof(InventorySortDialogModel);
		    }
	    }

	    public new InventorySortDialogModel ViewModel
	    {
		    get
		    {
			    return (InventorySortDialogModel)DataContext;
		    }
	    }

	    /// <summary>
	    /// Binds the model at start if one is set, and again on every data context change. Of the
	    /// model's property changes, only IsDescending is pushed back into the toggles.
	    /// </summary>
	    private void OnStart()
        {
	        this.DataContextChanged
		        .Subscribe(dc =>
		        {
			        var vm = ViewModel;
			        if (vm == null)
				        return;
			        SetBindingThis(vm);
			        SetIsDescending(ViewModel?.IsDescending ?? false);
		        });
	        SourcePropertyChangedEvent
		        .Subscribe(value =>
		        {
			        switch (value.EventArgs.PropertyName)
			        {
				        case "ShowSortTypes":
					        break;
				        case "SortType":
					        break;
				        case "IsDescending":
					        SetIsDescending(ViewModel?.IsDescending ?? false);
					        break;
				        default:
					        break;
			        }
		        });
	        // Applies a model that is already set when the dialog starts.
	        if (ViewModel != null)
	        {
		        SetBindingThis(ViewModel);
		        SetIsDescending(ViewModel?.IsDescending ?? false);
	        }
        }

	    private CommonToggle AscendingToggle =>
		    _orderToggles[0];

	    private CommonToggle DescendingToggle =>
		    _orderToggles[1];

        private CommonButton CancelButton => _footerButtons[0];

        private CommonButton SortButton => _footerButtons[1];

        /// <summary>
        /// Setting Slot sets the order group's interactable to false and its alpha to 0.5, and any
        /// other type restores true and 1. The order toggles' states are left unchanged.
        /// </summary>
        private ItemSortType SortType
	    {
		    get
		    {
			    return _sortType;
		    }
		    set
		    {
			    _sortType = value;
			    var isSlot = _sortType == Slot;
			    _orderCanvasGroup.interactable = !isSlot;
			    _orderCanvasGroup.alpha = isSlot ? 0.5f : 1f;
		    }
	    }

        protected override void StartInternal()
        {
			base.StartInternal();
			_titleText.text = ScriptLocalization.TermDefinition_Common.Sort;
            AscendingToggle.Label = ScriptLocalization.TermDefinition_InventorySortDialog.AscendingOrder;
            DescendingToggle.Label = ScriptLocalization.TermDefinition_InventorySortDialog.DescendingOrder;
            SortButton.Label = ScriptLocalization.TermDefinition_Common.Sort;
            SortButton.Sound = SoundEffectNames.Ok;
            CancelButton.Label= ScriptLocalization.TermDefinition_Common.Cancel;
            CancelButton.Sound = SoundEffectNames.Cancel;
            
            SortButton.Click
                .Subscribe(() =>
                {
                    // Only the descending toggle decides the order, and the ascending toggle is
                    // not read.
                    var isDescending = DescendingToggle.IsOn;
                    // For example, if the model holds Slot ascending and the dialog still shows
                    // Slot with descending off, Close() is called with no ItemSort.
                    if (SortType != ViewModel.SortType || isDescending != ViewModel.IsDescending)
                    {
                        var itemSort = new ItemSort(SortType, isDescending);
                        Close(itemSort);
                    }
                    else
                    {
                        Close();
                    }
                });

            CancelButton.Click
                .Subscribe(() =>
                {
                    Close();
                });
            OnStart();
        }

        /// <summary>
        /// Shows the type toggle at this index, labels it with the enum's formatted text, and turns
        /// it on if it matches the current SortType. Later changes to the toggle are routed to
        /// SetSortType.
        /// </summary>
        private void InitializeToggle(int index)
        {
	        var toggle = _typeToggles[index];
	        var type = (ItemSortType)index;
	        toggle.gameObject.SetActive(true);
	        toggle.Label = type.Format();
			if (type == SortType)
            {
                toggle.IsOn = true;
            }
            toggle.IsOnChanged
                    .Subscribe(isOn =>
                    {
                        // Turning a toggle off is ignored by SetSortType, so the selection changes
                        // only when another toggle switches on.
                        SetSortType(isOn, type);
                    });
        }

        /// <summary>
        /// Shows a toggle for each sort type the model offers; the others stay hidden.
        /// </summary>
        private void SetBindingThis(InventorySortDialogModel value)
        {
            // Set before the toggles are initialized, so that InitializeToggle can compare each
            // type against it and switch on the matching toggle.
            SortType = value.SortType;
            foreach (var type in value.ShowSortTypes)
            {
                InitializeToggle((int)type);
            }
        }

        private void SetSortType(bool isOn, ItemSortType type)
        {
            if (isOn){
                SortType = type;
            }
        }

        /// <summary>
        /// Sets both toggles explicitly so that they always disagree: false turns ascending on and
        /// descending off.
        /// </summary>
        private void SetIsDescending(bool value)
        {
	        AscendingToggle.IsOn = !value;
	        DescendingToggle.IsOn = value;
        }
    }
}
