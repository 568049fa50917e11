/*
 * View model for the result dialog. It wraps a treasure box item that reports changes, together
 * with the inventory model. On first attach it forwards the item's Changed events as a TreasureBox
 * property change, and that subscription is kept in Disposables. OpenTreasureBoxAsync asks the
 * inventory model to open the box by its master id and wraps each reward in a row model.
 */
using WelneLio;
using WelneLio.ComponentModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.TreasureBox
{
	public class TreasureBoxInventoryResultDialogModel : DisposeOnDetachingBindableBase
	{
		private static readonly PropertyChangedEventArgs TreasureBoxProperty = new PropertyChangedEventArgs("TreasureBox");
		private readonly InventoryModel _model;
		private INotifyItemChangedItem<DataModels.TreasureBox> _iTreasureBox;

		
		public TreasureBoxInventoryResultDialogModel(INotifyItemChangedItem<DataModels.TreasureBox> iTreasure, InventoryModel model)
		{
			this._model = model;
			// The item must be non-null here. ImageId is copied once, so it keeps this first value
			// even if the item changes later.
			this.ImageId = iTreasure.Item.ImageId;
			this._iTreasureBox = iTreasure;
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();
			this.Disposables.Add(this._iTreasureBox.Changed.Subscribe(box =>
			{
				this.OnPropertyChanged(TreasureBoxProperty);
			}));
		}
		
		public int ImageId { get; private set; }

		// ビューのDataContextのModel
		public DataModels.TreasureBox TreasureBox
		{
			get
			{
				return this._iTreasureBox.Item;
			}
		}
		
		internal Task<IEnumerable<TreasureBoxInventoryResultContentModel>> OpenTreasureBoxAsync()
		{
			// With no current item, the task completes at once with no rewards, and the dialog
			// shows an empty list.
			if(this._iTreasureBox.Item == null)
			{
				return Task.FromResult(Enumerable.Empty<TreasureBoxInventoryResultContentModel>());
			}
			var id = this._iTreasureBox.Item.MasterId;
			// Select is lazy, so each enumeration of the result builds new row models.
			return this._model.OpenTreasureBoxAsync(id).OnSuccess(r =>
					r.Select(x => new TreasureBoxInventoryResultContentModel(x))
				);
		}
	}
}
