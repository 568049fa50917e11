/*
 * A bindable pair of flags for one page indicator, with extensions that push changes from bool
 * change sources into those flags.
 */
using System;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using WelneLio;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Main {
	public class PageIndicatorModel : BindableBase {
		public bool _isUnread;
		private bool _isSelected;

		public PageIndicatorModel() {
		}

    	public bool IsUnread {
    		get {
    			return this._isUnread;
    		}
            set { 
    			this.SetProperty(ref this._isUnread, value, "IsUnread");
    		}
    	}

    	public bool IsSelected {
    		get {
    			return this._isSelected;
    		}
            set { 
    			this.SetProperty(ref this._isSelected, value, "IsSelected");
    		}
    	}

	}

	public static class PageIndicatorModelExtensions {
		    
		/// <summary>
		/// Each Changed notification overwrites the flag with the item's value, and disposing the
		/// returned handle stops the forwarding.
		/// </summary>
		public static IDisposable BindSelected(this PageIndicatorModel model, INotifyItemChangedItem<bool> selected) {
			return selected.Changed.Subscribe((x) => model.IsSelected = x.Item);
		}
		        
		public static IDisposable BindUnread(this PageIndicatorModel model, INotifyItemChangedItem<bool> unread) {
			return unread.Changed.Subscribe((x) => model.IsUnread = x.Item);
		}
	}
}
