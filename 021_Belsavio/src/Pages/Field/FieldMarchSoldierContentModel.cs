/*
 * Model for one soldier row of a march. It wraps an inventory holder, exposes the soldier's master
 * data, and keeps a selected quantity bounded by the parent troop view model's limits.
 * OnFirstAttaching takes the current soldier, subscribes to later changes, records Type and Tier,
 * and applies the starting quantity. SelectedSoldier builds a soldier of the chosen quantity from
 * Instance.
 */
using System;
using System.Linq;

using Belsavio.DataModels;

using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.Pages.Field
{
	public class FieldMarchSoldierContentModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// 所属している親のView
		/// </summary>
		private ITroopsViewModel _viewModel;

		/// <summary>
		/// The constructor stores this value; it is only applied in OnFirstAttaching, once Instance
		/// and the parent limits are available.
		/// </summary>
		private long _initializeSelectedQuantity;

		private InventoryItemHolder<DataModels.Soldier> _item;

		public FieldMarchSoldierContentModel(InventoryItemHolder<DataModels.Soldier> soldier, ITroopsViewModel viewModel, long selectedQuantity = 0)
		{
			_item = soldier;
			_viewModel = viewModel;
			_initializeSelectedQuantity = selectedQuantity;
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();
			// Instance is the held soldier, then each change of it; Type and Tier below read Instance,
			// so this must run first.
			Update(_item.Item);
			Disposables.Add(_item.SubscribeItemChanged(x => Update(x)));

			// Type and Tier are read once, and later calls to Update do not refresh them. The held
			// item must be non-null at first attach.
			Type = Instance.SoldierMaster.Type;
			Tier = Instance.SoldierMaster.Tier;
			SelectedQuantity = _initializeSelectedQuantity;
		}

		#region Instance

		public DataModels.Soldier Instance
		{
			get;
			private set;
		}
		
		public int MasterId
		{
			get { return Instance == null ? 0 : Instance.SoldierMaster.Id; }
		}

		public int ImageId
		{
			get { return Instance == null ? 0 : Instance.SoldierMaster.ImageId; }
		}

		public string Name
		{
			get { return Instance == null ? null : Instance.SoldierMaster.Name; }
		}

		public SoldierType Type
		{
			get;
			private set;
		}

		public int Tier
		{
			get;
			private set;
		}

		private long _selectedQuantity;
		public long SelectedQuantity
		{
			get { return _selectedQuantity; }
			set
			{
				// Zero is stored directly, without consulting the parent view model.
				if (value == 0)
				{
					SetProperty(ref _selectedQuantity, 0);
					return;
				}

				// Example: with capacity 1000, Top 600 and this row at 200, the second bound is
				// 1000 - (600 - 200) = 600; if MaxQuantity is 500, then max is 500. Math.Max turns
				// a negative minimum into 0.
				var remainingCapacity = _viewModel.SoldierQuantity.Top - _selectedQuantity;
				var limit = new long[]
				{
					MaxQuantity, 
					_viewModel.MarchSoldierCapacity - remainingCapacity
				};
				// Collection marches add a third bound from the parent's optimized quantity for
				// this row.
				if (_viewModel.IsCollection)
				{
					limit = limit.Concat(new[] { _viewModel.GetOptimizedQuantity(this) }).ToArray();
				}

				var max = Math.Max(0, limit.Min());
				// The value is passed with 0 and max as the bounds, under the property name
				// "SelectedQuantity".
				_PropertyChanged.ClampProperty(ref _selectedQuantity, value, 0, max, "SelectedQuantity", this);
			}
		}

		public long MaxQuantity
		{
			get { return Instance == null ? 0 : Instance.Quantity; }
		}

		#region メソッド(パブリック)

		public DataModels.Soldier SelectedSoldier()
		{
			// Returns null when nothing is selected; otherwise Instance must be non-null.
			if (SelectedQuantity == 0) { return null; }
			return Instance.New(SelectedQuantity);
		}

		private void Update(DataModels.Soldier soldier)
		{
			Instance = soldier;

			// A null soldier resets the selection to zero, and MaxQuantity then reads 0.
			if (soldier == null)
			{
				SelectedQuantity = 0;
				return;
			}

			// MaxQuantity is computed from Instance, so it is notified by hand.
			OnPropertyChanged("MaxQuantity");
		}

		/// <summary>
		/// Bypasses every limit in the SelectedQuantity setter.
		/// </summary>
		public void ForceSetSelectedQuantity(long quantity)
		{
			SetProperty(ref _selectedQuantity, quantity);
		}

		#endregion

		#endregion
	}
}
