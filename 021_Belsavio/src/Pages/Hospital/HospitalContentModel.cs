/*
 * Holds the state of one hospital row: the wounded soldier of one master, the icon parameter
 * chosen from its soldier type, and the quantity the player picked. Each SelectedQuantity
 * assignment also pushes an item on QuantityUpdated, even when the value is unchanged, and the
 * page model uses this to recompute its totals. Invalidate overwrites the soldier's wounded count
 * in place and announces WoundedSoldier so the view refreshes.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;
using System;
using System.ComponentModel;
using System.Reactive;
using System.Reactive.Subjects;

namespace Belsavio.Pages.Hospital
{
	public class HospitalContentModel : BindableBase
	{
		private NotifyRecord _value;
		private long _selectedQuantity;
		private Subject<Null> _quantityUpdated = new Subject<Null>();

		public HospitalContentModel(DataModels.Soldier woundedSoldier)
		{
			this.WoundedSoldier = woundedSoldier;
			// Defense soldiers are repaired instead of healed, so their row shows the repairing
			// capacity icon.
			this.QuantityParameterCode = woundedSoldier.SoldierMaster.Type == SoldierType.Defense ? ParameterCode.DefenseSoldierRepairingCapacity : ParameterCode.SoldierHealingCapacity;
		}

		private static readonly PropertyChangedEventArgs WoundedSoldierProperty = new PropertyChangedEventArgs(nameof(WoundedSoldier));
		public DataModels.Soldier WoundedSoldier
		{
			get { return this._value.WoundedSoldier; }
			set { this.SetProperty(ref this._value.WoundedSoldier, value, WoundedSoldierProperty); }
		}

		public ParameterCode QuantityParameterCode { get; private set; }

		public long SelectedQuantity
		{
			get { return this._selectedQuantity; }
			set
			{
				this.SetProperty(ref this._selectedQuantity, value);
				// This fires after every assignment, whether or not SetProperty saw a change.
				this._quantityUpdated.OnNext(null);
			}
		}

		public IObservable<Null> QuantityUpdated { get { return this._quantityUpdated; } }

		public SoldierMaster Master { get { return WoundedSoldier.SoldierMaster; } }


		/// <summary>
		/// Builds a soldier of this master with the selected count, which is the form the heal
		/// request takes.
		/// </summary>
		public DataModels.Soldier GetApplicants()
		{
			return new DataModels.Soldier(this.Master.Id, this.SelectedQuantity);
		}

		public void Invalidate(long maxQuantity)
		{
			// The existing soldier object is changed in place and its reference stays the same, so
			// the change is raised directly.
			this.WoundedSoldier.Quantity = maxQuantity;
			this.OnPropertyChanged(WoundedSoldierProperty);
		}

		private struct NotifyRecord
		{
			public DataModels.Soldier WoundedSoldier;
		}
	}
}
