/*
 * Wraps an equipment series master for binding, copying the master's image id into a notifying
 * property when constructed. Later changes on either side are not synced: setting ImageId leaves
 * Master alone, and Master changes do not update ImageId.
 */
using GeneratedCommon.Data;
using System.ComponentModel;



namespace Belsavio.Pages.Smithy
{
	public class SmithyEquipmentSeriesContentModel : BindableBase
	{
		private NotifyRecord _value;

		public SmithyEquipmentSeriesContentModel(Belsavio.DataModels.EquipmentSeriesMaster master)
		{
			// Master is assigned before ImageId is read from it, and a null master throws here.
			this.Master = master;
			this.ImageId = this.Master.ImageId;
		}

		private struct NotifyRecord
		{
			public int ImageId;
		}

		private static readonly PropertyChangedEventArgs ImageIdProperty = new PropertyChangedEventArgs("ImageId");
		public int ImageId
		{
			get
			{
				return _value.ImageId;
			}
			set
			{
				base.SetProperty(ref _value.ImageId, value, ImageIdProperty);
			}
		}

		/// <summary>
		/// Gets the equipment series master.
		/// </summary>
		public Belsavio.DataModels.EquipmentSeriesMaster Master { get; private set; }
	}
}
