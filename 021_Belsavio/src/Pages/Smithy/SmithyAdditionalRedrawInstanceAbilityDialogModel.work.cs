/*
 * Holds the state behind the additional-redraw dialog: the equipment, the recipe's redraw info and
 * cost, the material sufficiency rows, and the abilities an extra redraw could add. The
 * constructor splits the incoming candidate rows by whether they carry a CandidateId and derives
 * every value except AdditionalRedrawAbilityCandidates. InitializeAsync fills that list after
 * fetching the equipment's ability candidates from the smithy model. The notifying properties keep
 * their values in one NotifyRecord struct and raise change events whose names the dialog switches
 * on. After the first attachment, changes inside the redraw info are forwarded as a
 * RedrawInstanceAbilityInfo property change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.Common;
using Belsavio.DataModels;
using Belsavio.Models;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.Smithy
{
	public class SmithyAdditionalRedrawInstanceAbilityDialogModel : DisposeOnDetachingBindableBase, IAsyncInitializable
	{
		private NotifyRecord _value;
		private SmithyModel _smithyModel;
		private int _equipmentId;
		private int _equipmentMasterId;
		/// <summary>
		/// Key false holds the rows without a CandidateId, used as the current ability; key true
		/// holds the rows that have one, the redraw candidates.
		/// </summary>
		private ILookup<bool, SmithyRedrawInstanceAbilityCandidateContentModel> _abilityCandidateContentModels;

		/// <summary>
		/// Indices from both groups, used to leave abilities that are already shown out of the
		/// fetched candidate list.
		/// </summary>
		private AbilityCode[] _currentAndRedrawAbilities;

		public SmithyAdditionalRedrawInstanceAbilityDialogModel(SmithyModel smithyModel, DataModels.Equipment equipment, SmithyRedrawInstanceAbilityCandidateContentModel[] abilityCandidateContentModels)
		{
			_smithyModel = smithyModel;
			_abilityCandidateContentModels = abilityCandidateContentModels.ToLookup(x => x.CandidateId.HasValue);
			_currentAndRedrawAbilities = abilityCandidateContentModels.Select(x => x.AbilityDisplay.Index).ToArray();
			// A lookup returns an empty sequence for a missing key, so with no row lacking a
			// CandidateId this is null, and with no keyed rows the candidate array is empty.
			InstanceAbility = _abilityCandidateContentModels[false]
				.Select(x => new AbilityContentModel(x.AbilityDisplay))
				.FirstOrDefault();
			RedrawInstanceAbilityCandidates = _abilityCandidateContentModels[true]
				.Select(x => new AbilityContentModel(x.AbilityDisplay))
				.ToArray();

			Equipment = equipment;
			_equipmentId = equipment.Id;
			_equipmentMasterId = equipment.MasterId;

			var master = equipment.EquipmentMaster.InstanceAbilityAdditionalRedrawRecipeMaster;

			// 紐付く材料や所持数など
			RedrawInstanceAbilityInfo = smithyModel.CreateRedrawInstanceAbilityInfo(master);
			// Cost is taken from the info object once, here.
			Cost = RedrawInstanceAbilityInfo.Cost;
			ItemSufficiencies = RedrawInstanceAbilityInfo.GetRedrawSufficiency().ItemSufficiencies
				.ToItemSufficiencyContentModel(QuantityDisplayMode.Quantity, true)
				.ToIndexedArray();
		}

		public DataModels.Equipment Equipment
		{
			get { return _value.Equipment; }
			set { SetProperty(ref _value.Equipment, value, EquipmentProperty); }
		}
		private static readonly PropertyChangedEventArgs EquipmentProperty = new PropertyChangedEventArgs("Equipment");

		public RedrawInstanceAbilityInfo RedrawInstanceAbilityInfo
		{
			get { return _value.RedrawInstanceAbilityInfo; }
			set { SetProperty(ref _value.RedrawInstanceAbilityInfo, value, RedrawInstanceAbilityInfoProperty); }
		}
		private static readonly PropertyChangedEventArgs RedrawInstanceAbilityInfoProperty = new PropertyChangedEventArgs("RedrawInstanceAbilityInfo");

		public AbilityContentModel[] AdditionalRedrawAbilityCandidates
		{
			get { return _value.AdditionalRedrawAbilityCandidates; }
			set { SetProperty(ref _value.AdditionalRedrawAbilityCandidates, value, AdditionalRedrawAbilityCandidatesProperty); }
		}
		private static readonly PropertyChangedEventArgs AdditionalRedrawAbilityCandidatesProperty = new PropertyChangedEventArgs("AdditionalRedrawAbilityCandidates");

		public ItemSufficiencyContentModel<DataModels.Material>[] ItemSufficiencies
		{
			get { return _value.ItemSufficiencies; }
			set { SetProperty(ref _value.ItemSufficiencies, value, ItemSufficienciesProperty); }
		}
		private static readonly PropertyChangedEventArgs ItemSufficienciesProperty = new PropertyChangedEventArgs("ItemSufficiencies");

		public int Cost
		{
			get { return _value.Cost; }
			set { SetProperty(ref _value.Cost, value, CostProperty); }
		}
		private static readonly PropertyChangedEventArgs CostProperty = new PropertyChangedEventArgs("Cost");

		public AbilityContentModel InstanceAbility { get; private set; }
		public AbilityContentModel[] RedrawInstanceAbilityCandidates { get; private set; }

		/// <summary>
		/// Backing storage for the notifying properties; SetProperty receives a ref to a field
		/// inside this struct, which works because _value is itself a field.
		/// </summary>
		private struct NotifyRecord
		{
			public DataModels.Equipment Equipment;
			public RedrawInstanceAbilityInfo RedrawInstanceAbilityInfo;
			public AbilityContentModel[] AdditionalRedrawAbilityCandidates;
			public ItemSufficiencyContentModel<DataModels.Material>[] ItemSufficiencies;
			public int Cost;
		}

		private IEnumerable<SmithyRedrawInstanceAbilityCandidateContentModel> GetRedrawInstanceAbilityCandidates()
		{
			return _abilityCandidateContentModels[true];
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();
			// Subscribes to the info object present at first attachment and re-raises its changes
			// as a property change, so the dialog reruns SetRedrawInstanceAbilityInfo.
			Disposables.Add(RedrawInstanceAbilityInfo.Changed
				.Subscribe(_ =>
				{
					OnPropertyChanged(RedrawInstanceAbilityInfoProperty);
				}));
		}

		public SmithyAdditionalRedrawMaterialInfoDialogModel CreateMaterialInfoDialogModel(DataModels.Material material)
		{
			// Looks the material up by master id in the smithy's stackables, so the info dialog
			// shows that stacked entry rather than the instance passed in.
			var stockedMaterial = _smithyModel.Stackables.GetMaterialOrDummy(material.MaterialMaster.Id);
			return new SmithyAdditionalRedrawMaterialInfoDialogModel(stockedMaterial);
		}

		public Task InitializeAsync(CancellationToken ct)
		{
			// The returned task completes when the candidate fetch finishes; until then
			// AdditionalRedrawAbilityCandidates stays null, its struct default.
			return GetInstanceAbilityCandidatesIterator().StartCoroutine();
		}

		private IEnumerator GetInstanceAbilityCandidatesIterator()
		{
			var t = _smithyModel.GetInstanceAbilityCandidatesAsync(_equipmentMasterId);
			yield return t;

			// Example: a current ability with index 3, redraw candidates 5 and 7, and fetched
			// indices 1, 3, 5 and 9 leave candidates for 1 and 9.
			AdditionalRedrawAbilityCandidates = t.Result
				.Where(x => _currentAndRedrawAbilities.Contains(x.Index) == false)
				.Select(x => new AbilityContentModel(x))
				.ToIndexedArray();
		}

		public Task AdditionalRedrawInstanceAbilityAsync()
		{
			// The dialog calls this only after its confirmation dialog returns true.
			return _smithyModel.AdditionalRedrawInstanceAbilityAsync();
		}
	}
}
