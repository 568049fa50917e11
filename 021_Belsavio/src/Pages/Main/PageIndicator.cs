/*
 * Mirrors a PageIndicatorModel onto a toggle and a notice image. StartInternal runs OnStart, which
 * subscribes to data context changes and to the model's property changes. It then applies the
 * current IsUnread and IsSelected once, and after that each change updates only the matching
 * control.
 */
using System;
using System.Collections.Generic;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Main {
	[DataContextType(typeof(PageIndicatorModel))]
	public class PageIndicator : CommonView, IDataContextType
    {
		private static Dictionary<string, int> eps;
		private static Dictionary<string, int> ept;
		
    	Type IDataContextType.DataContextType {
    		get {
    			return typeof(PageIndicatorModel);
    		}
    	}
    
    	public PageIndicatorModel ViewModel {
    		get {
    			return (PageIndicatorModel)DataContext;
    		}
    	}

		[SerializeField] private Toggle _toggle;
		[SerializeField] private Image _noticeImage;
		
		#region __InternalScope__
    	private void OnStart() {		
		    this.DataContextChanged
                .Subscribe(dc => { 
				    if (ViewModel == null) {
                        return;
                    }

				    SetIsUnread(ViewModel == null ? false : ViewModel.IsUnread);
				    SetIsSelected(ViewModel == null ? false : ViewModel.IsSelected);
		        });
            // Property names are matched as strings and must equal the names PageIndicatorModel
            // passes to SetProperty.
            SourcePropertyChangedEvent.Subscribe(value => {
				    switch (value.EventArgs.PropertyName)
				    {
                        case "IsUnread":
				            SetIsUnread(ViewModel == null ? false : ViewModel.IsUnread);
                            break;
                        case "IsSelected":
				            SetIsSelected(ViewModel == null ? false : ViewModel.IsSelected);
                            break;
				    }
				});
        }

		protected override void StartInternal() {
            base.StartInternal();
            OnStart();
			if (ViewModel != null) {
				SetIsUnread(ViewModel == null ? false : ViewModel.IsUnread);
				SetIsSelected(ViewModel == null ? false : ViewModel.IsSelected);
			}
		}
		
		#endregion //__InternalScope__
				
		#region UserScope
				
		/// <summary>
		/// The notice image is optional and is shown or hidden by activating its GameObject; the
		/// toggle in SetIsSelected has no such null check.
		/// </summary>
		private void SetIsUnread(bool value) {
			if (_noticeImage != null) {
				_noticeImage.gameObject.SetActive(value);
			}
		}

		private void SetIsSelected(bool value) {
			_toggle.isOn = value;
		}
		#endregion //UserScope
	}
}
