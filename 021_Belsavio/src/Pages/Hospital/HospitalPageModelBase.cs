/*
 * Drives a hospital page that heals offense soldiers or repairs defense soldiers, in normal or
 * light mode, as chosen from the group model in the constructor. It keeps one HospitalContentModel
 * per soldier master of the chosen repository. Invalidate copies wounded counts into these rows,
 * and UpdateQuantity turns the selected counts into a Troops value from which healing time,
 * instant price, resource costs and CanHeal are derived. OnFirstAttaching wires job changes,
 * inventory changes, a one-second timer and resource changes to these refreshes, then preselects
 * as many soldiers as current resources can pay for.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Common;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Hospital
{
	public abstract class HospitalPageModelBase : DisposeOnDetachingBindableBase, IBackgroundName
	{
		private SoldierRepositoryBase _repository;
		private readonly InventoryItemHolder<JobContentModel> _relatedJob;
		private Troops _troops;
		private HospitalContentModel[] _contentModels;
		private bool _existsTargetTroops;
		private RequirementResourceContentModel[] _resourceContentModels;
		private Fraction<long> _capacity;


		public abstract string Title { get; }

		public abstract string QuantityLabelText { get; }

		public abstract ParameterCode CapacityCode { get; }

		public abstract ParameterCode HealingSpeedCode { get; }

		public abstract string HealingJobFormat { get; }

		public abstract string SoldierTypeFormat { get; }


		internal HospitalPageModelBase(HospitalGroupModel groupModel)
		{
			this.GroupModel = groupModel;
			this._repository = (groupModel.IsOffense) ? groupModel.SoldierModel.OffenseSoldierRepository : groupModel.SoldierModel.DefenseSoldierRepository;
			// Two flags pick one of four jobs: light mode or normal mode, and offense (healing) or
			// defense (repairing).
			this._relatedJob =
			(groupModel.InitializingSetting.Type.HasFlag(HealingType.LightMode)) ?
				(groupModel.IsOffense ? groupModel.SoldierModel.HealingLightModeJob : groupModel.SoldierModel.RepairingLightModeJob) :
				(groupModel.IsOffense ? groupModel.SoldierModel.HealingJob : groupModel.SoldierModel.RepairingJob);
			this.IsLightMode = groupModel.InitializingSetting.Type.HasFlag(HealingType.LightMode);
			// Every master of the repository gets a row, including masters with no wounded; the
			// view hides rows whose quantity is zero.
			this.ContentModels = this.CreateContentModels(_repository.SoldierMasters, _repository).ToArray();
			this.Invalidate();
		}


		protected HospitalGroupModel GroupModel { get; set; }

		protected SoldierModel SoldierModel { get { return this.GroupModel.SoldierModel; } }

		public JobContentModel RelatedJob { get { return this._relatedJob.Item; } }

		public bool IsLightMode { get; private set; }

		public bool IsOffense { get { return GroupModel.IsOffense; } }

		/// <summary>
		/// Selects which wounded inventory and capacity to read, so it must agree with IsLightMode
		/// everywhere.
		/// </summary>
		private WoundedSoldiersAggregationTarget Target => this.IsLightMode ? WoundedSoldiersAggregationTarget.LightMode : WoundedSoldiersAggregationTarget.Normal;


		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			// The value would be updated each job completed.
			this.Disposables.Add(this._relatedJob.Changed.Subscribe(_ =>
			{
				// Capacity is recomputed on job change, alongside the re-announced CanHeal, which
				// depends on whether a job is running.
				Capacity = GetCapacity();
				this.OnPropertyChanged(nameof(RelatedJob));
				//　クリックして実行できるかどうかの可否を再通知
				this.OnPropertyChanged(nameof(CanHeal));
				this.OnPropertyChanged(nameof(CanInstantlyHeal));
			}));

			this.Disposables.Add(this._repository.GetWoundedSoldierInventory(Target).Changed.Subscribe(_ => this.Invalidate()));

			// The once-a-second refresh keeps wounded counts and capacity current.
			this.AddIntervalUpdate(this.Invalidate, TimeSpan.FromSeconds(1));

			this.Disposables.Add(this.SoldierModel.ResourceChanged.Changed.Subscribe(_ => this.UpdateQuantity()));

			// SelectAll runs before the final Invalidate; each selection it makes also triggers
			// UpdateQuantity through the row's QuantityUpdated.
			this.SelectAll();

			this.Invalidate();
		}

		public Troops Troops
		{
			get { return this._troops; }
			private set { this.SetProperty(ref this._troops, value); }
		}

		public HospitalContentModel[] ContentModels
		{
			get { return this._contentModels; }
			private set { this.SetProperty(ref this._contentModels, value); }
		}

		public bool ExistsTargetTroops
		{
			get { return this._existsTargetTroops; }
			private set { this.SetProperty(ref this._existsTargetTroops, value); }
		}

		public RequirementResourceContentModel[] ResourceContentModels
		{
			get { return this._resourceContentModels; }
			private set { this.SetProperty(ref this._resourceContentModels, value); }
		}

		public Fraction<long> Capacity
		{
			get { return this._capacity; }
			private set { this.SetProperty(ref this._capacity, value); }
		}

		private IEnumerable<RequirementResourceContentModel> ToResourceContentModels(IEnumerable<ParameterIndexedValue> healingCosts)
		{
			var currentResources = SoldierModel.CurrentRepository.GetCurrentIncrement(ViewConstants.ResourceTypes);
			// Each required resource is paired with the current resource of the same code, so a
			// cost whose code has no current entry produces no row. Rows are built through Troops,
			// which must already be set.
			return healingCosts.ToViewResources().SelectMany(resource => currentResources, (resource, current) => new { resource, current })
				.Where(a => a.current.Code == a.resource.Code)
				.Select(a => new RequirementResourceContentModel(this.Troops.ToRequirementResource(a.resource)));
		}

		public bool CanHeal
		{
			get
			{
				//　回復対象が0ならクリックに意味はない
				//　既にこの施設での回復を行っているならクリックに意味はない
				//　消費資源が存在しないならクリックに意味はない(この条件が存在しないと、最後の医務室をクリックした時に負傷兵が存在せずエンキューされ、データが迷子になる)
				return (this.Troops.GetQuantity() > 0
					&& this._relatedJob.Item == null
					&& this.ResourceContentModels.Select(x => x.RequirementResource).IsEnough());
			}
		}

		public bool CanInstantlyHeal { get { return CanHeal; } }

		public TimeSpan HealingTime { get { return TimeSpan.FromSeconds(this.Troops.GetHealingSeconds(this.IsLightMode)); } }

		public long InstantlyPrice { get { return this.Troops.GetHealingInstantlyPrice(this.IsLightMode); } }

		public string BackgroundName
		{
			get
			{
				return this.GroupModel.IsOffense ? AssetManagerExtensions.CustomBackgroundNames.HospitalPageForOffense.ToString() : AssetManagerExtensions.CustomBackgroundNames.HospitalPageForDefense.ToString();
			}
		}

		private IEnumerable<HospitalContentModel> CreateContentModels(IEnumerable<SoldierMaster> soldierMasters, SoldierRepositoryBase repository)
		{
			foreach (var m in soldierMasters)
			{
				// Rows start at quantity 0; Invalidate later writes the real wounded count.
				var soldier = repository.CreateDummySoldier(m.Id, 0L);
				var vm = new HospitalContentModel(soldier);
				vm.QuantityUpdated.Subscribe(_ => this.UpdateQuantity());
				yield return vm;
			}
		}

		private void Invalidate()
		{
			var hasTargetTroops = false;
			var inventory = this._repository.GetWoundedSoldierInventory(Target).Items;
			foreach (var cm in this.ContentModels)
			{
				// Masters absent from the inventory get 0. For example, an inventory holding 5 of
				// master A and nothing of B gives A=5 and B=0, and ExistsTargetTroops becomes
				// true.
				var quantity = inventory.FirstOrDefault(x => x.SoldierMaster.Id == cm.Master.Id)?.Quantity ?? 0;
				cm.Invalidate(quantity);
				hasTargetTroops |= quantity != 0;
			}
			this.ExistsTargetTroops = hasTargetTroops;
			this.Capacity = GetCapacity();
			this.UpdateQuantity();
		}

		private void UpdateQuantity()
		{
			// Troops is rebuilt from every row's selection on each call, so every value derived
			// from it is re-announced afterwards.
			var soldiers = this.ContentModels.Select(x => this._repository.CreateDummySoldier(x.Master.Id, x.SelectedQuantity)).ToArray();
			this.Troops = new Troops(soldiers, this._repository);
			this.OnPropertyChanged(nameof(HealingTime));
			this.OnPropertyChanged(nameof(InstantlyPrice));
			// Costs are computed from the new Troops, and CanHeal is announced after
			// ResourceContentModels because it reads them.
			this.ResourceContentModels = this.ToResourceContentModels(this.Troops.GetHealingCosts(this.IsLightMode)).ToArray();
			this.OnPropertyChanged(nameof(CanHeal));
			this.OnPropertyChanged(nameof(CanInstantlyHeal));
		}

		public IEnumerable<ParameterIndexedValue> GetResources()
		{
			return this.SoldierModel.CurrentRepository.GetCurrentIncrement(ViewConstants.ResourceTypes).ToArray();
		}

		/// <summary>
		/// Rows are filled greedily in order: each row takes the largest count payable from the
		/// resources left, and that row's costs are removed before the next row is checked.
		/// </summary>
		private void SelectAll()
		{
			var resources = this.GetResources().ToArray();
			foreach (var cm in this.ContentModels)
			{
				var targets = cm.WoundedSoldier.GetPayableHealingQuantity(resources, this.IsLightMode);
				cm.SelectedQuantity = targets.Quantity;
				var costs = targets.Costs;
				if (costs == null || !costs.Any())
				{
					continue;
				}
				// Merging the negated costs into the remaining pool reduces it. For example, 1000
				// wood left and a row costing 300 wood leaves 700 for the following rows.
				var gain = costs.Multiply(-1).ToArray();
				resources = resources.Concat(gain).Merge().ToArray();
			}
		}

		private Fraction<long> GetCapacity()
		{
			// The wounded count over the capacity gained for the current target, for example 40 of
			// 100.
			var quantity = this._repository.GetWoundedSoldiers(true, this.Target).GetQuantity();
			var capacity = this._repository.HealingCapacityGainedValue(this.Target);
			return new Fraction<long>(quantity, capacity);
		}

		public Task HealSoldierAsync(bool instantly)
		{
			// Rows with nothing selected are left out of the request.
			var soldiers = this.ContentModels.Select(x => x.GetApplicants()).Where(x => x.Quantity > 0).ToArray();
			// Selections are cleared only when the request succeeds, so a failed request keeps the
			// player's choices.
			return this.SoldierModel.HealSoldierAsync(soldiers, instantly, this.IsLightMode).OnSuccess(() => ResetSelectedQuantity());
		}

		private void ResetSelectedQuantity()
		{
			foreach (var cm in this.ContentModels)
			{
				// Each assignment fires the row's QuantityUpdated, which recomputes Troops and the
				// costs.
				cm.SelectedQuantity = 0;
			}
		}
	}
}
