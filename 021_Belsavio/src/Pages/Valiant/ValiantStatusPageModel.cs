/*
 * Page model for a valiant's status tabs. Each tab type maps to a factory that builds that tab's
 * content models. Invalidate runs the factory for a tab and assigns the result to Contents,
 * raising its change. The constructor registers factories for Info, Bonus and Ability only and
 * starts on Info. The factories read GroupModel each time they run, so switching tabs reflects
 * current data.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.Pages.Valiant
{
	/// <summary>
	/// Valiant Model.
	/// </summary>
	/// <seealso cref="GeneratedCommon.Data.BindableBase" />
	public class ValiantStatusPageModel : BindableBase
	{
		private IValiantStatusContentModel[] _contents;

		Dictionary<ValiantStatusTabType, Func<IValiantStatusContentModel[]>> _statusContentDictionary = new Dictionary<ValiantStatusTabType, Func<IValiantStatusContentModel[]>>();

		public ValiantStatusPageModel(ValiantGroupModel groupModel)
		{
			GroupModel = groupModel;

			_statusContentDictionary[ValiantStatusTabType.Info] = () =>
			{
				return new ValiantStatusInfoContentModel[]
				{
					new ValiantStatusInfoContentModel(GroupModel.CurrentValiant, GroupModel.Player.Item),
				};
			};
			_statusContentDictionary[ValiantStatusTabType.Bonus] = () =>
			{
				return CreateValiantStatusBonusCategoryContentModels().ToIndexedArray();
			};
			_statusContentDictionary[ValiantStatusTabType.Ability] = () =>
			{
				return ToCoreAbilityValiantContentModels().ToArray();
			};

			Invalidate(ValiantStatusTabType.Info);
		}

		public ValiantGroupModel GroupModel { get; set; }
		Belsavio.Models.ValiantModel ValiantModel => GroupModel.ValiantModel;

		public IValiantStatusContentModel[] Contents
		{
			get { return _contents; }
			private set { SetProperty(ref _contents, value); }
		}

		public void Invalidate(ValiantStatusTabType type)
		{
			// A tab type with no registered factory throws KeyNotFoundException.
			Contents = _statusContentDictionary[type]();
		}

		private IEnumerable<ValiantStatusBonusCategoryContentModel> CreateValiantStatusBonusCategoryContentModels()
		{
			return GroupModel.CityAbility.MasterRepository.SmallMasterValiantStatusDisplay.AbilityCodeGroups
				.Select((group, index) => new ValiantStatusBonusCategoryContentModel(group, GroupModel.CityAbility, index == 0));
		}

		private IEnumerable<ValiantStatusCoreAbilityValiantContentModel> ToCoreAbilityValiantContentModels()
		{
			// Iterated lazily through yield and materialized by the ToArray in the Ability
			// factory.
			var coreAbilities = GroupModel.ValiantModel.Hero.Item.GetVisibleValiantCoreAbilities();
			foreach (var coreAbilitiesByTemplate in coreAbilities)
			{
				// Every entry in a group is taken to share the template of its first entry; First
				// throws on an empty group.
				var templateMaster = coreAbilitiesByTemplate.First().TemplateMaster;
				// Splits one template's abilities by skin id, with null keys for the default skin,
				// giving one content model per skin.
				foreach (var coreAbilitiesBySkin in coreAbilitiesByTemplate.ToLookup(x => x.ValiantSkinTemplateId))
				{
					var skinTemplateId = coreAbilitiesBySkin.Key;
					// A null skin id uses the template's default name. Otherwise the skin
					// template's override default name is used, falling back to the template's
					// default name when the override or its name is null.
					var name = skinTemplateId == null ? templateMaster.DefaultName : templateMaster.SkinTemplates.First(y => y.Id == skinTemplateId.Value).OverrideTemplate?.DefaultName ?? templateMaster.DefaultName;

					var contentModels = coreAbilitiesBySkin.Select(x => new ValiantStatusCoreAbilityConditionContentModel(x))
						.ToIndexedArray();

					yield return new ValiantStatusCoreAbilityValiantContentModel(name, contentModels);
				}
			}
		}

		public ValiantUnlockInfoDialogModel CreateValiantUnlockInfoDialogModel(ValiantCoreAbility coreAbility)
		{
			return ValiantUnlockInfoDialogModel.Create(ValiantModel, coreAbility);
		}
	}
}
