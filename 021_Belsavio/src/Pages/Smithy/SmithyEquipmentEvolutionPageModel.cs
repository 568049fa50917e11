/*
 * Prepares the evolution screen for the recipe chosen in the shared group model, holding the base
 * equipment, the resulting equipment's abilities, material sufficiencies and the instant price.
 * Initialization branches on whether an owned equipment was chosen to evolve. If one was, it waits
 * for instance-ability candidates and builds real evolution info; if not, it builds dummy info and
 * shows an empty base slot. OnFirstAttaching subscribes to CraftEquipmentInfo, so initialization
 * must finish before the first attach. EvolveEquipmentAsync reads BaseEquipment, which only the
 * chosen-equipment branch sets.
 */
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.Smithy
{
	public class SmithyEquipmentEvolutionPageModel : DisposeOnDetachingBindableBase
		, IAsyncInitializable
	{
		/// <summary>
		/// Backing storage for every notifying property below, updated through SetProperty with
		/// cached event args.
		/// </summary>
		private NotifyRecord _value;

		private SmithyGroupModel _groupModel;
		private Belsavio.Models.SmithyModel _smithyModel;

		public SmithyEquipmentEvolutionPageModel(SmithyGroupModel groupModel)
		{
			this._groupModel = groupModel;
			this._smithyModel = this._groupModel.Model;
		}

		private struct NotifyRecord
		{
			public ThumbnailContentModelBase BaseEquipmentThumbnail;
			public EquipmentContentModel EquipmentThumbnail;
			public SmithyEquipmentModel SmithyEquipment;
			public Belsavio.DataModels.Equipment BaseEquipment;
			public IItemSufficiency<Belsavio.DataModels.Equipment> EquipmentSufficiency;
			public ItemSufficiencyContentModel<DataModels.Material>[] ItemSufficiencies;
			public long InstantlyPrice;
			public Belsavio.DataModels.CraftEquipmentInfo CraftEquipmentInfo;
			public AbilityContentModel[] EquipmentAbilities;
			public AbilityContentModel[] InstanceAbilities;
			public AbilityContentModel[] EnhancerAbilities;
		}

		private static readonly PropertyChangedEventArgs BaseEquipmentThumbnailProperty = new PropertyChangedEventArgs("BaseEquipmentThumbnail");
		public ThumbnailContentModelBase BaseEquipmentThumbnail
		{
			get
			{
				return _value.BaseEquipmentThumbnail;
			}
			set
			{
				base.SetProperty(ref _value.BaseEquipmentThumbnail, value, BaseEquipmentThumbnailProperty);
			}
		}

		private static readonly PropertyChangedEventArgs EquipmentThumbnailProperty = new PropertyChangedEventArgs("EquipmentThumbnail");
		public EquipmentContentModel EquipmentThumbnail
		{
			get
			{
				return _value.EquipmentThumbnail;
			}
			set
			{
				base.SetProperty(ref _value.EquipmentThumbnail, value, EquipmentThumbnailProperty);
			}
		}

		private static readonly PropertyChangedEventArgs SmithyEquipmentProperty = new PropertyChangedEventArgs("SmithyEquipment");
		public SmithyEquipmentModel SmithyEquipment
		{
			get
			{
				return _value.SmithyEquipment;
			}
			set
			{
				base.SetProperty(ref _value.SmithyEquipment, value, SmithyEquipmentProperty);
			}
		}

		private static readonly PropertyChangedEventArgs BaseEquipmentProperty = new PropertyChangedEventArgs("BaseEquipment");
		public Belsavio.DataModels.Equipment BaseEquipment
		{
			get
			{
				return _value.BaseEquipment;
			}
			set
			{
				base.SetProperty(ref _value.BaseEquipment, value, BaseEquipmentProperty);
			}
		}

		/// <summary>
		/// Unlike the other properties, setting this raises no PropertyChanged, so it should be
		/// read after initialization.
		/// </summary>
		public int InstanceAbilityIncrementRate { get; private set; }

		private static readonly PropertyChangedEventArgs EquipmentSufficiencyProperty = new PropertyChangedEventArgs("EquipmentSufficiency");
		/// <summary>
		/// Gets the equipment item sufficiency.
		/// </summary>
		public IItemSufficiency<Belsavio.DataModels.Equipment> EquipmentSufficiency
		{
			get
			{
				return _value.EquipmentSufficiency;
			}
			set
			{
				base.SetProperty(ref _value.EquipmentSufficiency, value, EquipmentSufficiencyProperty);
			}
		}

		private static readonly PropertyChangedEventArgs ItemSufficienciesProperty = new PropertyChangedEventArgs("ItemSufficiencies");
		/// <summary>
		/// Gets the material item sufficiencies.
		/// </summary>
		public ItemSufficiencyContentModel<DataModels.Material>[] ItemSufficiencies
		{
			get
			{
				return _value.ItemSufficiencies;
			}
			set
			{
				base.SetProperty(ref _value.ItemSufficiencies, value, ItemSufficienciesProperty);
			}
		}

		private static readonly PropertyChangedEventArgs InstantlyPriceProperty = new PropertyChangedEventArgs("InstantlyPrice");
		public long InstantlyPrice
		{
			get
			{
				return _value.InstantlyPrice;
			}
			set
			{
				base.SetProperty(ref _value.InstantlyPrice, value, InstantlyPriceProperty);
			}
		}

		private static readonly PropertyChangedEventArgs CraftEquipmentInfoProperty = new PropertyChangedEventArgs("CraftEquipmentInfo");
		public Belsavio.DataModels.CraftEquipmentInfo CraftEquipmentInfo
		{
			get
			{
				return _value.CraftEquipmentInfo;
			}
			set
			{
				base.SetProperty(ref _value.CraftEquipmentInfo, value, CraftEquipmentInfoProperty);
			}
		}

		private static readonly PropertyChangedEventArgs EquipmentAbilitiesProperty = new PropertyChangedEventArgs("EquipmentAbilities");
		public AbilityContentModel[] EquipmentAbilities
		{
			get
			{
				return _value.EquipmentAbilities;
			}
			set
			{
				base.SetProperty(ref _value.EquipmentAbilities, value, EquipmentAbilitiesProperty);
			}
		}

		private static readonly PropertyChangedEventArgs InstanceAbilitiesProperty = new PropertyChangedEventArgs("InstanceAbilities");
		public AbilityContentModel[] InstanceAbilities
		{
			get
			{
				return _value.InstanceAbilities;
			}
			set
			{
				base.SetProperty(ref _value.InstanceAbilities, value, InstanceAbilitiesProperty);
			}
		}

		private static readonly PropertyChangedEventArgs EnhancerAbilitiesProperty = new PropertyChangedEventArgs("EnhancerAbilities");
		public AbilityContentModel[] EnhancerAbilities
		{
			get
			{
				return _value.EnhancerAbilities;
			}
			set
			{
				base.SetProperty(ref _value.EnhancerAbilities, value, EnhancerAbilitiesProperty);
			}
		}

		public Task InitializeAsync(System.Threading.CancellationToken ct)
		{
			// The coroutine is wrapped as a Task; the cancellation token is not passed on.
			return TaskHelper.StartCoroutine(this.InitializeIterator(), null);
		}

		private IEnumerator InitializeIterator()
		{
			// The recipe is read once, and both branches rely on it being set.
			var recipe = this._groupModel.SelectedEquipmentRecipeMaster;

			Belsavio.DataModels.Equipment targetEquipment = null;
			if (this._groupModel.SelectedToEvoluteEquipmentId != null)
			{
				// Looks up the owned item from the stored id, converted with ToIdentity.
				targetEquipment = this._smithyModel.Equipments.Equipments
					.GetItem(this._groupModel.SelectedToEvoluteEquipmentId.Value.ToIdentity());

				// One content model serves as both the source of BaseEquipment and the base
				// thumbnail.
				var baseEquipmentModel = new EquipmentContentModel(targetEquipment, this._groupModel.GetEquipmentStatus(targetEquipment));
				this.BaseEquipment = baseEquipmentModel.Equipment;
				this.BaseEquipmentThumbnail = baseEquipmentModel;

				// Waits for the instance-ability candidates of the resulting equipment master,
				// because the evolution info below needs them.
				var task = this._smithyModel.GetInstanceAbilityCandidatesAsync(recipe.EquipmentMasterId);
				yield return task;

				this.CraftEquipmentInfo = this._smithyModel.CreateEvolutionEquipmentInfo(recipe.Id, targetEquipment.Id, task.Result);
			}
			else
			{
				// Passes false where the list pages pass gallery membership.
				this.CraftEquipmentInfo = this._smithyModel.CreateDummyEvolveEquipmentInfo(recipe.Id, false);
				// With no owned item chosen, the sufficiency's item stands in as the target,
				// supplying slot counts and the model built below.
				targetEquipment = this.CraftEquipmentInfo.EquipmentSufficiency.Item;

				// Left null here, so EvolveEquipmentAsync must not be called on this path.
				this.BaseEquipment = null;

				// The empty slot is shown enabled when a matching material is owned and
				// grayed out when it is not.
				var colorTransition = this.CraftEquipmentInfo.EquipmentSufficiency.IsEnough
					? ThumbnailContentModelBase.ColorTransitionType.Enabled
					: ThumbnailContentModelBase.ColorTransitionType.GrayoutEnabled;

				// The empty slot shows as many enhancer slots as the target equipment has
				// available.
				this.BaseEquipmentThumbnail = new EquipmentEmptyContentModel(targetEquipment.AvailableEnhancerSlots)
				{
					ColorTransition = colorTransition,
				};
			}

			// Both branches meet here, and all ability arrays and the thumbnail come from this
			// model.
			this.SmithyEquipment = new SmithyEquipmentModel(this.CraftEquipmentInfo, QuantityDisplayMode.AvailableQuantity, targetEquipment, false);
			// The thumbnail is created for the group model's current valiant id.
			this.EquipmentThumbnail = this.SmithyEquipment.CreateEquipmentContentModel(this._groupModel.CurrentValiantId);
			this.EquipmentAbilities = this.SmithyEquipment.BaseAbilities.ToIndexedArray();
			this.InstanceAbilities = this.SmithyEquipment.InstanceAbilities.ToIndexedArray();
			this.EnhancerAbilities = this.SmithyEquipment.EnhancerAbilities.ToIndexedArray();

			// A missing ratio on the equipment master becomes 0.
			this.InstanceAbilityIncrementRate = recipe.EquipmentMaster.InstanceAbilityIncrementRatio.HasValue
				? recipe.EquipmentMaster.InstanceAbilityIncrementRatio.Value : 0;

			// Price and sufficiencies are copied from the info at this moment and are not
			// refreshed when it changes.
			this.InstantlyPrice = this.CraftEquipmentInfo.InstantlyPrice;
			this.EquipmentSufficiency = this.CraftEquipmentInfo.EquipmentSufficiency;
			// Material sufficiencies are turned into content models in AvailableQuantity mode.
			this.ItemSufficiencies = this.CraftEquipmentInfo.CraftSufficiency.ItemSufficiencies
				.ToItemSufficiencyContentModel(QuantityDisplayMode.AvailableQuantity).ToIndexedArray();
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			// When the info changes in place, this re-raises CraftEquipmentInfo so bindings read
			// it again. The subscription goes into the base Disposables, and CraftEquipmentInfo
			// must already be set.
			base.Disposables.Add(this.CraftEquipmentInfo.Changed.Subscribe(() => this.OnPropertyChanged("CraftEquipmentInfo")));
		}

		public SmithyCraftConfirmationDialogModel CreateConfirmationDialogModel(SmithyEquipmentModel model, CraftEquipmentActionType type)
		{
			// Delegates to the group model, which builds the dialog.
			return this._groupModel.CreateSmithyCraftConfirmationDialogModel(model, type);
		}

		public Task EvolveEquipmentAsync(CraftEquipmentActionType type)
		{
			// Only the Instantly action type requests an instant upgrade; every other type passes
			// false.
			var instantly = type == CraftEquipmentActionType.Instantly;
			// Upgrades using the chosen base equipment id and the info's recipe id.
			return this._groupModel.UpgradeEquipmentAsync(this.BaseEquipment.Id, this.CraftEquipmentInfo.Recipe.Id, instantly);
		}
	}
}
