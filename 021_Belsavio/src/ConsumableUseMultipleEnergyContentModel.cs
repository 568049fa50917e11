/*
 * This content model computes the energy before and after using the chosen count of an energy
 * item. It recalculates when the count changes and every second after its first attach, so changes
 * in the hero's energy stay current. IsExceeded compares the resulting energy with the requirement
 * when one is given, and with the capacity otherwise.
 */
using Belsavio.DataModels;
using WelneLio.Common;
using System;
using System.ComponentModel;
using System.Linq;

namespace Belsavio
{
	public class ConsumableUseMultipleEnergyContentModel : ConsumableUseMultipleContentModelBase
	{
		public ConsumableUseMultipleEnergyContentModel(DataModels.Consumable consumable, Valiant valiant, int? requirementEnergy = null)
			:base(consumable)
		{
			this.Valiant = valiant;
			// The value master holds the energy restored per item.
			this.ValueMaster = (ConsumableValueMasterAcquisition)this.Consumable.ConsumableMaster.ValueMaster;
			this.RequirementEnergy = requirementEnergy;
		}

		static readonly PropertyChangedEventArgs CurrentEnergyProperty = new PropertyChangedEventArgs(nameof(CurrentEnergy));
		static readonly PropertyChangedEventArgs AfterEnergyProperty = new PropertyChangedEventArgs(nameof(AfterEnergy));
		static readonly PropertyChangedEventArgs IsExceededProperty = new PropertyChangedEventArgs(nameof(IsExceeded));
		struct NotifyRecord
		{
			public WelneLio.Common.Fraction<long> CurrentEnergy;
			public WelneLio.Common.Fraction<long> AfterEnergy;
			public bool IsExceeded;
		}

		NotifyRecord _value;

		#region Properties

		/// <summary>
		/// 使用前エネルギー量を取得、設定します。
		/// </summary>
		public WelneLio.Common.Fraction<long> CurrentEnergy
		{
			get
			{
				return _value.CurrentEnergy;
			}
			set
			{
				SetProperty(ref _value.CurrentEnergy , value, CurrentEnergyProperty);
			}
		}

		/// <summary>
		/// 使用後エネルギー量を取得、設定します。
		/// </summary>
		public WelneLio.Common.Fraction<long> AfterEnergy
		{
			get
			{
				return _value.AfterEnergy;
			}
			set
			{
				SetProperty(ref _value.AfterEnergy, value, AfterEnergyProperty);
			}
		}

		/// <summary>
		/// 最大値超過の有無を取得、設定します。
		/// </summary>
		public bool IsExceeded
		{
			get
			{
				return _value.IsExceeded;
			}
			set
			{
				SetProperty(ref _value.IsExceeded, value, IsExceededProperty);
			}
		}


		readonly ConsumableValueMasterAcquisition ValueMaster;
		readonly int? RequirementEnergy;
		readonly Valiant Valiant;

		#endregion Properties

		#region Methods

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			// Update also runs once right away, so values exist before the first one-second tick.
			this.AddIntervalUpdate(() => Update(), TimeSpan.FromSeconds(1));
			Update();
		}

		protected override void OnCountChanged()
		{
			base.OnCountChanged();

			// Recomputes on each count change, including counts that the dialog model copies into
			// Content.Count.
			Update();
		}

		/// <summary>
		/// 値を更新します。
		/// </summary>
		private void Update()
		{
			this.CurrentEnergy = new WelneLio.Common.Fraction<long>(this.Valiant.Energy.Current, this.Valiant.Energy.Capacity);
			// After energy is current + per-item × count and is not capped at capacity. For
			// example, 20 + 10 × 3 = 50 over a capacity of 100.
			this.AfterEnergy = new WelneLio.Common.Fraction<long>(this.Valiant.Energy.Current + this.ValueMaster.Quantity * this.Count, this.Valiant.Energy.Capacity);
			// With a requirement of 45, an after value of 50 is exceeded. With no requirement, 50
			// against a capacity of 100 is not exceeded.
			this.IsExceeded = this.RequirementEnergy.HasValue ? this.AfterEnergy.Top > this.RequirementEnergy.Value : this.AfterEnergy.Top > this.AfterEnergy.Bottom;
		}

		#endregion Methods
	}
}
