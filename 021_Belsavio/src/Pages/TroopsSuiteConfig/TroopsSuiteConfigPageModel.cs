/*
 * Backs a page for editing saved troop presets. It lists the player's soldiers, a hero toggle, a
 * row of preset slots and a row of boost options, and it tracks the chosen soldier count against a
 * march capacity. The constructor builds these contents and applies the boost of the initially
 * chosen slot. InitializePage then loads that slot's hero and soldiers. After the first attach,
 * any change to a soldier or the hero marks the page dirty and refreshes the count and payload,
 * and Save writes the selection into the selected slot through the shared suite model.
 */
namespace Belsavio.Pages.TroopsSuiteConfig
{
	using System;
	using System.Linq;
	using WelneLio;
	using WelneLio.ComponentModel;
	using WelneLio.Common;
	using Belsavio.Models;
	using WelneLio.UI;
	using WelneLio.Inventories;
	using System.Collections;
	using Belsavio.DataModels;
	using System.Reactive.Linq;
	using Belsavio.Pages.Field;
	using Belsavio.Pages.TroopsSuitePage;
	using System.Collections.Generic;

	public class TroopsSuiteConfigPageModel : DisposeOnDetachingBindableBase, ITroopsViewModel
	{
		/// <summary>
		/// Backing storage for the two notifying overview properties; SetProperty writes each field
		/// by reference.
		/// </summary>
		private struct NotifyRecord
		{
			public Fraction<long> SoldierQuantity;
			public long Payload;
		}

		private NotifyRecord _value;
		private static readonly System.ComponentModel.PropertyChangedEventArgs SoldierQuantityProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(SoldierQuantity));
		private static readonly System.ComponentModel.PropertyChangedEventArgs PayloadProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(Payload));
		private FieldMarchSoldierContentModel[] _soldierContents;
		private TroopsSuiteToggleContentModel[] _toggleContents;
		private TroopsSuiteToggleContentModel _selectedSuiteContent;
		private static readonly System.ComponentModel.PropertyChangedEventArgs IsDirtyProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(IsDirty));
		private bool _isDirty;
		public SelectableCollection<TroopsSuiteBoostToggleContentModel> _boostContents;
		private readonly int _initialSelectSuiteIndex;

		public TroopsSuiteConfigPageModel(TroopsSuiteConfigGroupModel groupModel, int initialSelectSuiteIndex)
		{
			GroupModel = groupModel;
			_initialSelectSuiteIndex = initialSelectSuiteIndex;

			// Capacity starts at the unboosted value, and SelectBoost below replaces it with the
			// value for the initial slot's boost.
			MarchSoldierCapacity = CalcMarchSoldierCapacity(0);
			SoldierQuantity = new Fraction<long>(0, MarchSoldierCapacity);

			Valiant = CreateValiant();
			_soldierContents = CreateSoldiers().ToArray();

			_toggleContents = TroopsSuiteToggleContentModel.ToContentModel(TroopsSuiteModel).ToArray();

			// Index 0 is a boost option with no master, so option i+1 corresponds to the i-th
			// boost master.
			_boostContents = new SelectableCollection<TroopsSuiteBoostToggleContentModel>(new[] { new TroopsSuiteBoostToggleContentModel(null) }
				.Concat(SmallMasterTroopsSuiteSettings.TroopsSuiteBoostMasters.Select(x => new TroopsSuiteBoostToggleContentModel(x))), true);

			// This must run after Valiant and the soldier contents exist, because it ends in
			// UpdateOverview, which reads both.
			SelectBoost(_toggleContents.ElementAt(_initialSelectSuiteIndex).Suite);
		}

		bool ITroopsViewModel.IsCollection => false;

		/// <summary>
		/// Returns the selected quantity unchanged; this page does no optimising of counts.
		/// </summary>
		long ITroopsViewModel.GetOptimizedQuantity(FieldMarchSoldierContentModel s)
			=> s.SelectedQuantity;

		public Fraction<long> SoldierQuantity
		{
			get { return _value.SoldierQuantity; }
			set { SetProperty(ref _value.SoldierQuantity, value, SoldierQuantityProperty); }
		}

		public long Payload
		{
			get { return _value.Payload; }
			set { SetProperty(ref _value.Payload, value, PayloadProperty); }
		}

		private TroopsSuiteConfigGroupModel GroupModel { get; set; }
		public SmallMasterTroopsSuiteSettings SmallMasterTroopsSuiteSettings => GroupModel.SmallMasterTroopsSuiteSettings;
		private ValiantRepository ValiantRepository => GroupModel.ValiantRepository;
		private OffenseSoldierRepository OffenseSoldierRepository => GroupModel.OffenseSoldierRepository;
		private TroopsSuiteModel TroopsSuiteModel => GroupModel.TroopsSuiteModel;
		private CityModel CityModel => GroupModel.CityModel;
		public CityAbility CityAbility => GroupModel.CityAbility;

		public IList SoldierContents
			=> _soldierContents;

		public FieldMarchValiantContentModel Valiant { get; set; }

		public long MarchSoldierCapacity { get; private set; }

		public IList SuiteToggleContents
			=> _toggleContents;

		private void UpdateCapacity(TroopsSuiteBoostToggleContentModel model)
		{
			MarchSoldierCapacity = CalcMarchSoldierCapacity(model.BoostRate);
			UpdateOverview();
		}

		private void SelectBoost(TroopsSuite suite)
		{
			// Counts the masters before the matching id and adds one for the no-boost entry. With
			// master ids 10, 20 and 30 and id 20, the count is 1, which gives index 2. A null
			// suite or a null id selects index 0.
			var index = suite?.TroopsSuiteBoostMasterId != null
				? SmallMasterTroopsSuiteSettings.TroopsSuiteBoostMasters
					.TakeWhile(x => suite.TroopsSuiteBoostMasterId != x.Id).Count() + 1
				: 0;

			_boostContents.SelectedIndex = index;
			UpdateCapacity(_boostContents.SelectedItem);
		}

		/// <summary>
		/// Changing the selection clears the previous slot's selected and dirty marks, so only the
		/// current slot shows either.
		/// </summary>
		private TroopsSuiteToggleContentModel SelectedSuiteContent
		{
			get { return _selectedSuiteContent; }
			set
			{
				if (_selectedSuiteContent != null)
				{
					_selectedSuiteContent.IsSelected = false;
					_selectedSuiteContent.IsDirty = false;
				}
				_selectedSuiteContent = value;
				if (value != null)
					value.IsSelected = true;
			}
		}

		public bool IsSelectingCreatedPreset => SelectedSuiteContent.HasSavedData;

		/// <summary>
		/// True only when the hero is off and every soldier count is zero.
		/// </summary>
		public bool IsAllCleared
		{
			get
			{
				if (Valiant.IsSelected)
					return false;

				if (_soldierContents.Any(x => x.SelectedQuantity > 0))
					return false;

				return true;
			}
		}

		public bool IsDirty
		{
			get { return _isDirty; }
			set
			{
				// The flag is copied to the selected slot only when it actually changes.
				if (SetProperty(ref _isDirty, value, IsDirtyProperty))
					if (SelectedSuiteContent != null)
						SelectedSuiteContent.IsDirty = value;
			}
		}

		public IList BoostContents
			=> _boostContents;

		/// <summary>
		/// Asks the city's abilities for the march soldier capacity under the given boost rate; a
		/// rate of 0 gives the unboosted capacity.
		/// </summary>
		private long CalcMarchSoldierCapacity(int boostRate)
			=> ((IPrimitiveAbilityRepository)CityAbility).GetActiveGainedValueWithSpecifyBoost(ParameterCode.MarchSoldierCapacity, boostRate);

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			// Merges the change streams of every soldier content and the hero. Any property change
			// marks the page dirty and recomputes the count and payload. The subscription is kept
			// in Disposables.
			Disposables.Add(_soldierContents.Select(x => x.PropertyChangedAsObservable()).Concat(Valiant.PropertyChangedAsObservable().Singleton())
				.Merge().Subscribe(_ =>
			{
				SetDirty();
				UpdateOverview();
			}));
		}

		public void InitializePage()
		{
			// The constructor only applied the initial slot's boost; this call loads its hero and
			// soldier counts.
			ChangePreset(_toggleContents.ElementAt(_initialSelectSuiteIndex));
		}

		public void ChangePreset(TroopsSuiteToggleContentModel model)
		{
			// A locked slot cannot be chosen and leaves the current state untouched.
			if (model.IsLocked)
				return;

			// An empty slot is loaded as a suite with no soldiers, so every count below resets to
			// zero.
			var suite = model.Suite ?? new TroopsSuite { Soldiers = new Soldier[] { } };
			SelectBoost(suite);
			Valiant.IsSelected = suite.WithValiant;
			foreach (var soldier in _soldierContents)
			{
				var s = suite.Soldiers.FirstOrDefault(x => x.MasterId == soldier.MasterId);

				// A soldier type that is absent from the suite gets zero.
				soldier.ForceSetSelectedQuantity(s?.Quantity ?? 0);
			}
			SelectedSuiteContent = model;
			// Loading changes soldier and hero properties, and the subscription turns those
			// changes into dirty marks, so the flag is reset after the slot is selected.
			IsDirty = false;
		}

		public bool IsAvailableSave()
		{
			var totalQuantity = _soldierContents.Sum(x => x.SelectedQuantity);
			// Rejects a total above capacity, for example 1200 selected against a capacity of
			// 1000. It then rejects any single soldier over its own maximum.
			if (MarchSoldierCapacity < totalQuantity)
				return false;

			foreach (var soldier in _soldierContents)
			{
				if (soldier.SelectedQuantity > soldier.MaxQuantity)
					return false;
			}

			return true;
		}

		public void Save()
		{
			var soldiers = _soldierContents.Where(x => x.SelectedQuantity > 0)
				.Select(x => x.SelectedSoldier()).ToArray();
			var boostMaster = _boostContents.SelectedItem;
			var setData = new TroopsSuite(Valiant.IsSelected, soldiers, boostMaster.Master?.Id);
			TroopsSuite suite;
			// A selection equal to the initial state is stored as null, which leaves the slot
			// without saved data.
			if (setData.IsInitialState)
				suite = null;
			else
				suite = setData;

			// The slot is written by its index and the config is persisted before the slot model's
			// own copy is updated.
			TroopsSuiteModel.SetSuite(SelectedSuiteContent.Index, suite);
			TroopsSuiteModel.SaveConfig();
			SelectedSuiteContent.Suite = suite;

			IsDirty = false;
		}

		public void SetDirty()
		{
			// A change made while no slot is selected never marks the page dirty.
			IsDirty = SelectedSuiteContent != null;
		}

		public void ChangeBoost(TroopsSuiteBoostToggleContentModel model)
		{
			// Choosing the option that is already selected does nothing.
			if (_boostContents.SelectedItem == model)
				return;

			UpdateCapacity(model);
			SetDirty();
		}

		private FieldMarchValiantContentModel CreateValiant()
		{
			// The hero toggle works on a dummy copy made from the repository's current hero.
			var dummyValiant = (ValiantRepository.Hero.Item as ValiantHero).CreateDummyValiantHero();
			return new FieldMarchValiantContentModel(InventoryItemHolder.GetItemHolder<Valiant>(dummyValiant), false, false);
		}

		private FieldMarchSoldierContentModel[] CreateSoldiers()
		{
			// Lists only soldier types the player holds at least one of, in
			// FieldMarchDialogModel's sort order. Each starts at quantity zero, with this page
			// model as its view model.
			var source = OffenseSoldierRepository.GetTotalSoldiers(true).Where(x => x.Quantity > 0)
				.Select(x => InventoryItemHolder.GetItemHolder(x));
			return FieldMarchDialogModel.Sort(source).Select(x => new FieldMarchSoldierContentModel(x, this, 0)).ToArray();
		}

		private void UpdateOverview()
		{
			var troops = GetTroops();

			// The soldier count is shown as a fraction of the current capacity, so a capacity
			// change from a boost shows up here.
			SoldierQuantity = new Fraction<long>(troops.GetSoldierQuantity(), MarchSoldierCapacity);
			Payload = troops.GetPayload(true);
		}

		private Troops GetTroops()
		{
			// Soldier contents with no selected soldier are dropped, and the hero is included only
			// when it is toggled on.
			var soldiers = _soldierContents.Select(s => s.SelectedSoldier())
				.Where(s => s != null).ToArray();
			var valiant = Valiant.IsSelected ? Valiant.Instance : null;
			return new Troops(soldiers, valiant, OffenseSoldierRepository);
		}

	}
}
