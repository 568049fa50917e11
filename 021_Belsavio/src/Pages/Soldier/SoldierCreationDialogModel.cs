/*
 * Backs a dialog for creating soldiers of one master type. It builds a one-soldier Troops preview
 * for the chosen quantity and works out how many soldiers can be made from capacity, existing
 * soldiers and payable resources. The results reach the view as bindable values, cost rows and a
 * validation state. UpdateData feeds UpdateQuantity and the Quantity setter, which re-clamps the
 * quantity, updates preview costs and recomputes Validation, WarningText and CanCreate. UpdateData
 * runs on first attach, on each model change and once a second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Soldier
{
	public class SoldierCreationDialogModel : DisposeOnDetachingBindableBase
	{
		public SoldierCreationDialogModel(SoldierCreation creation, SoldierModel model, SoldierRepositoryBase repository, InventoryItemHolder<JobContentModel> relatedJob)
		{
			Creation = creation;
			_model = model;
			_repository = repository;
			_relatedJob = relatedJob;
			IsDefenseSoldier = Master.Type == SoldierType.Defense;

			// Troops must exist before the cost rows are built from it. _quantity is still 0 here,
			// so the preview soldier starts at that count.
			CreateTroops();
			_resources = GetCreationRequirementResources(Troops).Select(x => new RequirementResourceContentModel(x)).ToArray();
		}

		#region Property

		/// <summary>
		/// Cached event args, so each notification reuses one instance rather than allocating a new
		/// one.
		/// </summary>
		private static readonly PropertyChangedEventArgs MaxQuantityProperty = new PropertyChangedEventArgs("MaxQuantity");
		private static readonly PropertyChangedEventArgs MaxQuantityTextProperty = new PropertyChangedEventArgs("MaxQuantityText");
		private static readonly PropertyChangedEventArgs FreeQuantityProperty = new PropertyChangedEventArgs("FreeQuantity");
		private static readonly PropertyChangedEventArgs TroopsProperty = new PropertyChangedEventArgs("Troops");
		private static readonly PropertyChangedEventArgs WarningTextProperty = new PropertyChangedEventArgs("WarningText");
		private static readonly PropertyChangedEventArgs CanCreateProperty = new PropertyChangedEventArgs("CanCreate");
		private static readonly PropertyChangedEventArgs IsDefenseSoldierProperty = new PropertyChangedEventArgs("IsDefenseSoldier");

		public int MaxQuantity
		{
			get { return _value.MaxQuantity; }
			set { SetProperty(ref _value.MaxQuantity, value, MaxQuantityProperty); }
		}

		public string MaxQuantityText
		{
			get { return _value.MaxQuantityText; }
			set { SetProperty(ref _value.MaxQuantityText, value, MaxQuantityTextProperty); }
		}

		public long FreeQuantity
		{
			get { return _value.FreeQuantity; }
			set { SetProperty(ref _value.FreeQuantity, value, FreeQuantityProperty); }
		}

		public Belsavio.DataModels.Troops Troops
		{
			get { return _value.Troops; }
			set { SetProperty(ref _value.Troops, value, TroopsProperty); }
		}

		public string WarningText
		{
			get { return _value.WarningText; }
			set { SetProperty(ref _value.WarningText, value, WarningTextProperty); }
		}

		public bool CanCreate
		{
			get { return _value.CanCreate; }
			set { SetProperty(ref _value.CanCreate, value, CanCreateProperty); }
		}

		public bool IsDefenseSoldier
		{
			get { return _value.IsDefenseSoldier; }
			set { SetProperty(ref _value.IsDefenseSoldier, value, IsDefenseSoldierProperty); }
		}

		public IList Resources
		{
			get { return _resources; }
		}

		/// <summary>
		/// Builds the cost rows in the order of the view resources. UpdateRequirementResources
		/// later pairs costs with these rows by that same position.
		/// </summary>
		private static IEnumerable<RequirementResource> GetCreationRequirementResources(Troops troops)
		{
			return troops.GetCreationCosts()
				.ToViewResources()
				.Select(x => troops.ToRequirementResource(x));
		}

		#endregion Property

		#region Procedure

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();
			UpdateData();

			// Any change in the soldier model recomputes capacity, payable quantity and costs. The
			// subscription is disposed with the other Disposables.
			Disposables.Add(((IObservable<object>)_model.Changed).Subscribe(_ =>
			{
				UpdateData();
			}));

			AddIntervalUpdate(UpdateData, TimeSpan.FromSeconds(1));
		}

		#endregion Procedure


		public SoldierCreation Creation { get; private set; }

		/// <summary>
		/// Backing store for the bindable properties. SetProperty writes through refs into fields
		/// of _value, which updates in place only because _value is a field and not a property.
		/// </summary>
		private struct NotifyRecord
		{
			public int MaxQuantity;
			public string MaxQuantityText;
			public long FreeQuantity;
			public Troops Troops;
			public string WarningText;
			public bool CanCreate;
			public bool IsDefenseSoldier;
		}
		private NotifyRecord _value;

		private readonly SoldierModel _model;
		private readonly SoldierRepositoryBase _repository;
		private readonly InventoryItemHolder<JobContentModel> _relatedJob;
		public RequirementResourceContentModel[] _resources;

		private SoldierMaster Master
		{
			get { return Creation.Master; }
		}

		#region Create

		private long _quantity;

		public long Quantity
		{
			get { return _quantity; }
			set
			{
				// The value is clamped to 1..MaxQuantity. The preview and costs are touched only
				// when ClampProperty reports a change.
				if (PropertyChangedEventHandlerExtensions.ClampProperty(_PropertyChanged, ref _quantity, value, 1L, MaxQuantity, "Quantity", this))
				{
					Troops.UpdateQuantity(Master.Id, _quantity);
					UpdateRequirementResources();
					// Troops was mutated in place rather than replaced, so its change has to be
					// raised by hand.
					OnPropertyChanged(TroopsProperty);
				}

				// Validation is recomputed even when the quantity did not change. This is why
				// UpdateQuantity can assign Quantity to itself to re-validate against fresh
				// limits.
				Validation = SetValidation();
				WarningText = Validation.Format(Master.Type);
				// An already running creation job shows a warning but still allows creation.
				CanCreate = Validation == SoldierCreateValidation.None
				            || Validation == SoldierCreateValidation.AlreadyInCreating;
			}
		}
		
		public enum SoldierCreateValidation
		{
			None,
			CapacityLimit,
			ResourceDepletion,
			AlreadyInCreating,
		}
		public SoldierCreateValidation Validation { get; private set; }

		/// <summary>
		/// Checks run in order: resources first, then capacity, then an existing job. For example,
		/// 40 requested with 30 payable and 20 free gives ResourceDepletion, not CapacityLimit.
		/// </summary>
		private SoldierCreateValidation SetValidation()
		{
			if (Quantity > _payableQuantity)
			{
				return SoldierCreateValidation.ResourceDepletion;
			}
			else if (Quantity > FreeQuantity)
			{
				return SoldierCreateValidation.CapacityLimit;
			}
			else if (JobContentModel != null)
			{
				return SoldierCreateValidation.AlreadyInCreating;
			}
			return SoldierCreateValidation.None;
		}

		public JobContentModel JobContentModel
		{
			get { return _relatedJob.Item; }
		}

		private void UpdateData()
		{
			CreateTroops();

			var increment = _model.CurrentRepository.GetCurrentIncrement(ViewConstants.ResourceTypes);
			// Troops is built from a single dummy soldier, so First() is that soldier.
			_payableQuantity = Troops.Soldiers.First().GetPayableCreationQuantity(increment).Quantity;
			_capacity = _repository.Capacity();

			UpdateQuantity();
			UpdateRequirementResources();
		}

		private Troops CreateTroops()
		{
			var dummySoldier = _repository.CreateDummySoldier(Master.Id, Quantity);
			Troops = new Troops(dummySoldier.Singleton(), _repository);

			return Troops;
		}

		private void UpdateQuantity()
		{
			var oldMax = MaxQuantity;

			MaxQuantity = _repository.CreationCapacityGainedValue();
			MaxQuantityText = string.Format(ScriptLocalization.TermDefinition_Common.UnitQuantityDenominatorFormat,
				MaxQuantity.ToSeparateString(),
				Master.Type.FormatUnitNotation());

			FreeQuantity = CalculateMaxCreationQuantity();

			// On the first update MaxQuantity is still 0, so the quantity starts at the largest
			// creatable amount. Later updates keep the user's choice and only re-clamp it.
			if (oldMax == 0)
			{
				Quantity = FreeQuantity;
			}
			else
			{
				Quantity = Quantity;
			}
		}

		private void UpdateRequirementResources()
		{
			// Costs are matched to the rows from the constructor by position, so both sequences
			// must list resources in the same order.
			var pairs = Troops.GetCreationCosts()
				.ToViewResources()
				.ZipEx(_resources, (p, r) => new UpdateResourcePair
				{
					Cost = p,
					Model = r,
				})
			;


			foreach (var pair in pairs)
			{
				pair.Model.RequirementResource.SetValue(pair.Cost.Value);
			}
		}

		private struct UpdateResourcePair
		{
			public ParameterIndexedValue Cost;
			public RequirementResourceContentModel Model;
		}

		private long _payableQuantity;
		private int _capacity;

		/// <summary>
		/// Example: capacity 100, 80 soldiers, MaxQuantity 50, payable 30 gives min(min(20, 50),
		/// 30) = 20. With 120 soldiers the result would be -20, which is raised to 0.
		/// </summary>
		private long CalculateMaxCreationQuantity()
		{
			var totalSoldiers = _repository.GetTotalSoldiers(true).Select(x => x.Quantity).Sum();
			var maxQuantity = Math.Min(_capacity - totalSoldiers, MaxQuantity);
			var value = Math.Min(maxQuantity, _payableQuantity);
			return Math.Max(0, value);
		}

		#endregion

		public class SoldierCreateResult
		{
			public SoldierCreateResult(MenuType type, Belsavio.DataModels.Soldier soldier)
			{
				Type = type;
				Soldier = soldier;
			}
			public MenuType Type { get; private set; }
			public Belsavio.DataModels.Soldier Soldier { get; private set; }
			public enum MenuType
			{
				Execute,
				ExecuteInstantly,
			}
		}

		/// <summary>
		/// Defense soldiers never count as deficient. For others, the hourly food income is
		/// compared with the preview troops' hourly outgo.
		/// </summary>
		public bool IsDeficient()
		{
			if (IsDefenseSoldier)
			{
				return false;
			}

			var incoming = _model.CurrentRepository.GetHourlyIncrement((ParameterCode)ResourceType.Food);
			return incoming < Troops.GetHourlyOutgo();
		}
	}
}
