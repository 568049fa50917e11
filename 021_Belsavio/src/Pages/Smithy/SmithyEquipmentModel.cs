/*
 * Read-only display data for one craftable equipment, built from a CraftEquipmentInfo. The
 * constructor takes the crafted equipment from the info, builds three ability lists from it, one
 * per aggregation target (Equipment, InstanceAbility, Enhancer), and turns the craft sufficiency
 * items into content models using the given display mode and tooltip flag. The other properties
 * read through to the equipment master or to the craft info on each access. BaseEquipment is
 * optional and defaults to null. CreateEquipmentContentModel makes a thumbnail entry whose status
 * depends on the valiant id passed in.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;

namespace Belsavio.Pages.Smithy
{
	public class SmithyEquipmentModel
	{
		public SmithyEquipmentModel(CraftEquipmentInfo craftInfo, QuantityDisplayMode displayMode, Belsavio.DataModels.Equipment baseEquipment = null, bool showToolTip = false)
		{
			this.Info = craftInfo;
			// Every master-based property below goes through Equipment, so the craft info must
			// carry a crafted equipment.
			this.Equipment = craftInfo.CraftedEquipment;
			this.BaseEquipment = baseEquipment;
			// The same equipment is aggregated three times with different targets, which gives
			// separate base, instance and enhancer ability lists.
			this.BaseAbilities = AbilityContentModelExtensions.CreateAbilityContentModels(this.Equipment, AbilityAggregationTarget.Equipment);
			this.InstanceAbilities = AbilityContentModelExtensions.CreateAbilityContentModels(this.Equipment, AbilityAggregationTarget.InstanceAbility);
			this.EnhancerAbilities = AbilityContentModelExtensions.CreateAbilityContentModels(this.Equipment, AbilityAggregationTarget.Enhancer);
			// displayMode and showToolTip only affect how each material sufficiency is shown.
			this.ItemSufficiencies = (craftInfo.CraftSufficiency.ItemSufficiencies
				.ToItemSufficiencyContentModel(displayMode, showToolTip).ToIndexedArray());
		}

		public CraftEquipmentInfo Info { get; private set; }
		
		public ItemSufficiencyContentModel<DataModels.Material>[] ItemSufficiencies { get; private set; }

		public Belsavio.DataModels.Equipment Equipment { get; private set; }

		public Belsavio.DataModels.Equipment BaseEquipment { get; private set; }

		/// <summary>
		/// Name, image, rarity, level, part and description all come from this master.
		/// </summary>
		public EquipmentMaster Master
		{
			get { return this.Equipment.EquipmentMaster; }
		}

		public int Grade
		{
			get { return this.Equipment.Grade; }
		}

		public IEnumerable<AbilityContentModel> BaseAbilities { get; private set; }

		public IEnumerable<AbilityContentModel> InstanceAbilities { get; private set; }

		public IEnumerable<AbilityContentModel> EnhancerAbilities { get; private set; }

		public int ImageId
		{
			get { return this.Master.Info.ImageId; }
		}

		public string Name
		{
			get { return this.Master.Info.Name; }
		}

		public int Rarity
		{
			get { return this.Master.Rarity; }
		}

		public int RequiredLevel
		{
			get { return this.Master.RequiredLevel; }
		}

		public BodyPart Part
		{
			get { return this.Master.Part; }
		}

		public string Description
		{
			get { return this.Master.Info.Description; }
		}

		/// <summary>
		/// Both durations come straight from the craft info, which holds the current and the
		/// original time separately.
		/// </summary>
		public int RequiredSeconds
		{
			get { return this.Info.RequiredSeconds; }
		}

		public int OriginalRequiredSeconds
		{
			get { return this.Info.OriginalRequiredSeconds; }
		}

		public int CraftCost
		{
			get { return this.Info.Cost; }
		}

		/// <summary>
		/// Builds one display model per ability, in input order, each resolved by the repository
		/// against a dictionary of all the given abilities.
		/// </summary>
		private IEnumerable<AbilityContentModel> ToContentModels(AbilityIndexedValue[] abilities, IAbilityRepository repository)
		{
			var abilityDictionary = new IndexedDictionary(abilities);
			return abilities
				.Select(ability => new AbilityContentModel(repository.CreateAbilityDisplay(ability.Index, abilityDictionary)))
				.ToIndexedArray();
		}

		public EquipmentContentModel CreateEquipmentContentModel(int valiantId)
		{
			// Thumbnail colour transition is turned off for this entry, and its status is computed
			// for the given valiant.
			return new EquipmentContentModel(this.Equipment, this.Equipment.GetStatus(valiantId))
			{
				ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled
			};
		}

		/// <summary>
		/// The id of the recipe this result is crafted by.
		/// </summary>
		public int ParameterCode
		{
			get { return this.Info.Recipe.Id; }
		}
	}
}
