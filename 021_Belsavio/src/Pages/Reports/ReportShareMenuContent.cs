/*
 * Shows one share-menu row by copying its model's label into the text and its result into Result.
 * On start it subscribes to DataContext changes and also binds the current model at once, since
 * one may already be set before the subscription exists. Result is what the row offers as its
 * IViewResult.
 */
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;
using Belsavio.Pages.Reports;

namespace Belsavio.Pages.Reports
{
	[DataContextTypeAttribute(typeof(ReportShareMenuContentModel))]
	public class ReportShareMenuContent : CommonTangible, IDataContextType, IViewResult<ReportShareMenuResult>
	{

		#region Assignment
		[SerializeField]UnityEngine.UI.Text _labelText;
		#endregion Assignment

		#region DataContextType
		Type IDataContextType.DataContextType {get {return typeof(ReportShareMenuContentModel); }}

		public ReportShareMenuContentModel ViewModel {get {return (ReportShareMenuContentModel)this.DataContext; }}
		#endregion DataContextType


		#region Setup
		private void OnStart() {
			this.DataContextChanged.Subscribe(
				dc=>{
					// A null context leaves the previous label and Result in place.
					if (this.ViewModel == null) return;
					this.SetBindingThis(this.ViewModel);
				}
			);

			this.SourcePropertyChangedEvent
				.Subscribe(
					value=>{
						switch(value.EventArgs.PropertyName) {
						case "Label":
							break;
						case "Result":
							break;
						}
					}
				);

			if (this.ViewModel != null) this.SetBindingThis(this.ViewModel);
		}
		#endregion Setup

		#region Property
		public ReportShareMenuResult Result { get; private set; }
		#endregion Property



		protected override void StartInternal() {
			base.StartInternal();
			// Subscriptions are made only after base.StartInternal has run.
			this.OnStart();
		}

#region DataContext
		void SetBindingThis(ReportShareMenuContentModel value) {
			this.Result = value.Result;
			this._labelText.text = value.Label;
		}


#endregion
	}
}
