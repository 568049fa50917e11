/*
 * Bindable model for an opponent-sealed report. It keeps its values in a private NotifyRecord
 * struct and routes every write through SetProperty with a cached event args object, so the view's
 * switch on property names can react to each change. The constructor stores the report and copies
 * its body and dark crystal quantity.
 */
namespace Belsavio.Pages.Reports
{
	using WelneLio;
	using WelneLio.ComponentModel;
	using UniRx;
	using Belsavio.DataModels;
	using UnityEngine;
	//////////////////////////////////////////////////////////////////////////////

	public class ReportDetailOpponentValiantSealedContentModel : DisposeOnDetachingBindableBase,
		IReportDetailContentModel
	{
		/// <summary>
		/// This is a field, not a property, so SetProperty can take a ref to a member of the struct
		/// and update it in place.
		/// </summary>
		private NotifyRecord _value;
		private ReportOpponentValiantSealed _report;

		public ReportDetailOpponentValiantSealedContentModel(ReportOpponentValiantSealed report)
		{
			_report = report;
			this.Body = _report.Body;
			this.DarkCrystalQuantity = _report.DarkCrystalQuantity;
		}

		private struct NotifyRecord
		{
			public string Body;
			public int DarkCrystalQuantity;
		}

		/// <summary>
		/// The event args are created once and reused. Their strings must match the property names,
		/// because the view compares them with nameof.
		/// </summary>
		private static readonly global::System.ComponentModel.PropertyChangedEventArgs BodyProperty = new global::System.ComponentModel.PropertyChangedEventArgs("Body");
		private static readonly global::System.ComponentModel.PropertyChangedEventArgs DarkCrystalQuantityProperty = new global::System.ComponentModel.PropertyChangedEventArgs("DarkCrystalQuantity");

		public string Body
		{
			get
			{
				return _value.Body;
			}
			set
			{
				this.SetProperty(ref _value.Body, value, BodyProperty);
			}
		}

		public int DarkCrystalQuantity
		{
			get
			{
				return _value.DarkCrystalQuantity;
			}
			set
			{
				this.SetProperty(ref _value.DarkCrystalQuantity, value, DarkCrystalQuantityProperty);
			}
		}
	}
}
