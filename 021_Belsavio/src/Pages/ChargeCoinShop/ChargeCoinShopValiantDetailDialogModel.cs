/*
 * Backs the detail dialog for a hero item picked from a charge coin shop list, where the item is
 * either the default form of a template master or one of its skins. The constructor fixes the
 * template whose name and description are shown, along with the warning flag, help data and
 * ability list, and then calls Refresh. Refresh recomputes the unlock state, thumbnail and core
 * abilities from the unlock inventory and the repository's hero. Only the three properties backed
 * by NotifyRecord raise change notifications. The two unlock dialog methods build condition
 * dialogs for the shown item or for one core ability.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.Common.Thumbnail;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Valiant;
using Belsavio.Views;
using Belsavio.Views.Hero;

namespace Belsavio.Pages.ChargeCoinShop
{
	/// <summary>
	/// ハイリゾルートリストのアイテムを押した後の詳細ダイアログビューのモデル
	/// </summary>
	public class ChargeCoinShopValiantDetailDialogModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// Backing storage for the three notifying properties; SetProperty writes into its fields
		/// by reference.
		/// </summary>
		private NotifyRecord _value;
		private ValiantRepository _valiantRepository;
		private ValiantModel _valiantModel;
		private IInventory<ValiantTemplateUnlockInfo> _valiantTemplateUnlockInfos;
		private ValiantTemplateMaster _valiantTemplateMaster;
		private ValiantTemplate _valiantTemplate;
		private ValiantSkinTemplate _valiantSkinTemplate;

		// NOTE: INotifyPropertyChangedは1行にできないのでVS拡張で生成してカスタム
		private static readonly System.ComponentModel.PropertyChangedEventArgs ThumbnailContentModelProperty = new System.ComponentModel.PropertyChangedEventArgs("ThumbnailContentModel");
		private static readonly System.ComponentModel.PropertyChangedEventArgs IsUnlockedProperty = new System.ComponentModel.PropertyChangedEventArgs("IsUnlocked");
		private static readonly System.ComponentModel.PropertyChangedEventArgs CoreAbilityContentModelsProperty = new System.ComponentModel.PropertyChangedEventArgs("CoreAbilityContentModels");

		// 各プロパティ
		public object ThumbnailContentModel
		{
			get { return _value.ThumbnailContentModel; }
			set { SetProperty(ref _value.ThumbnailContentModel, value, ThumbnailContentModelProperty); }
		}
		public bool IsUnlocked
		{
			get { return _value.IsUnlocked; }
			set { SetProperty(ref _value.IsUnlocked, value, IsUnlockedProperty); }
		}
		public ValiantStatusCoreAbilityConditionContentModel[] CoreAbilityContentModels
		{
			get { return _value.CoreAbilityContentModels; }
			set { SetProperty(ref _value.CoreAbilityContentModels, value, CoreAbilityContentModelsProperty); }
		}

		/// <summary>
		/// Help and warning values are set once in the constructor and raise no change
		/// notification.
		/// </summary>
		public int HelpId { get; private set; }
		public string HelpTitle { get; private set; }
		public bool HasHelp { get; private set; }
		public bool IsShowWarning { get; private set; }

		/// <summary>
		/// Built once from the hero's abilities for the template master; Refresh does not rebuild
		/// it.
		/// </summary>
		public ChargeCoinShopHeroAbilityContentModel[] AbilityContentModels { get; private set; }

		public string ValiantName { get { return _valiantTemplate.DefaultName; } }
		public string ValiantDescription { get { return _valiantTemplate.Description; } }
		/// <summary>
		/// Null when the dialog shows the default template rather than a skin.
		/// </summary>
		private int? _valiantSkinTemplateId { get { return _valiantSkinTemplate == null ? (int?)null : _valiantSkinTemplate.Id; } }

		public ChargeCoinShopValiantDetailDialogModel(ValiantModel valiantModel, IInventory<ValiantTemplateUnlockInfo> valiantTemplateUnlockInfos, HelpModel helpModel, ValiantSkuGroupItem item)
		{
			_valiantModel = valiantModel;
			_valiantRepository = valiantModel.Repository;
			_valiantTemplateUnlockInfos = valiantTemplateUnlockInfos;
			_valiantTemplateMaster = item.ValiantTemplateMaster;
			// DefaultTemplate用かSkinが有効か
			if (item.SkinTemplateId != null)
			{
				// For a skin item, the skin is looked up on the template master by the item's skin
				// template id.
				_valiantSkinTemplate = item.ValiantTemplateMaster.GetSkinTemplate(item.SkinTemplateId.Value);
				// Name and description come from the skin's override template, or from the
				// default template when the skin overrides none.
				_valiantTemplate = _valiantSkinTemplate.OverrideTemplate ?? _valiantTemplateMaster.DefaultTemplate;
				// The warning shows for a skin item when the unlock inventory has no entry for the
				// item's template id; default items never warn.
				IsShowWarning = GetValiantTemplateUnlockInfo(item.TemplateId) == null;
			}
			else
			{
				_valiantTemplate = _valiantTemplateMaster.DefaultTemplate;
				IsShowWarning = false;
			}

			// ヘルプが登録されていれば
			var help = helpModel.GetHelp(item.HelpId);
			// HelpId is kept either way; only the title and HasHelp depend on the help being
			// registered.
			if (help != null)
			{
				HelpId = item.HelpId;
				HelpTitle = help.Title;
				HasHelp = true;
			}
			else
			{
				HelpId = item.HelpId;
				HelpTitle = string.Empty;
				HasHelp = false;
			}

			var abilities = this.GetValiantTemplateAbilities();
			AbilityContentModels = abilities.Select(x => new ChargeCoinShopHeroAbilityContentModel(x)).ToArray();

			// Refresh fills the notifying properties so the dialog starts with a current unlock
			// state.
			Refresh();
		}

		private ValiantTemplateUnlockInfo GetValiantTemplateUnlockInfo(int templateId)
		{
			return _valiantTemplateUnlockInfos.GetItem(templateId.ToIdentity());
		}

		public void Refresh()
		{
			var unlockInfo = GetValiantTemplateUnlockInfo(_valiantTemplateMaster.Id);
			// Unlocked needs an unlock entry for the template master and, for a skin, that skin's
			// id among the entry's skin ids, with null read as none; e.g. skin 7 with ids {3, 7}
			// is unlocked, but with null ids it is not.
			IsUnlocked = unlockInfo != null && (_valiantSkinTemplate == null || (unlockInfo.SkinTemplateIds ?? Enumerable.Empty<int>()).Any(x => x == _valiantSkinTemplate.Id));
			// Must follow the IsUnlocked assignment, because the thumbnail choice reads it.
			ThumbnailContentModel = UpdateContentModelInternal();
			CoreAbilityContentModels = GetCoreAbilityValiantContentModels();
		}

		private object UpdateContentModelInternal()
		{
			// Unlocked items get a non-clickable hero thumbnail; locked ones get an unlock
			// thumbnail for the skin or for the default form, with color transition disabled.
			if (IsUnlocked)
			{
				return new HeroThumbnailContentModel(_valiantTemplateMaster, _valiantSkinTemplateId, clickable : false);
			}
			if (_valiantSkinTemplateId != null)
			{
				return new HeroSkinUnlockThumbnailContentModel(_valiantTemplateMaster.CreateValiantSkin(_valiantSkinTemplateId.Value))
				{
					ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled
				};
			}
			else
			{
				return new HeroUnlockThumbnailContentModel(_valiantTemplateMaster)
				{
					ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled
				};
			}
		}

		/// <summary>
		/// 解放条件ダイアログモデル取得の共通処理
		/// </summary>
		public ValiantUnlockInfoDialogModel GetValiantUnlockInfoDialogModel()
		{
			// The unlock conditions come from the skin when one is shown, and otherwise from the
			// template master.
			return _valiantSkinTemplate != null ?
				new ValiantUnlockInfoDialogModel(_valiantSkinTemplate.RequiredCondition, _valiantSkinTemplate.RequiredItemId) :
				new ValiantUnlockInfoDialogModel(_valiantTemplateMaster.RequiredCondition, _valiantTemplateMaster.RequiredItemId);
		}
		/// <summary>
		/// 共通化
		/// </summary>
		public ValiantUnlockInfoDialogModel GetValiantCoreAbilityUnlockInfoDialogModel(Belsavio.DataModels.ValiantCoreAbility coreAbility)
		{
			return Belsavio.Pages.Valiant.ValiantUnlockInfoDialogModel.Create(_valiantModel, coreAbility);
		}

		public IEnumerable<ValiantTemplateAbilityDisplay> GetValiantTemplateAbilities()
		{
			// The hero is read from the repository on each call, so the result follows its current
			// data.
			var hero = _valiantRepository.Hero.Item;
			var abilities = hero.GetValiantTemplateAbility(_valiantTemplateMaster.Id);
			return abilities;
		}

		private ValiantStatusCoreAbilityConditionContentModel[] GetCoreAbilityValiantContentModels()
		{
			var hero = _valiantRepository.Hero.Item;
			// Null selects the core abilities of the default template.
			var skinTemplateId = _valiantSkinTemplate != null ? (int?)_valiantSkinTemplate.Id : null;
			return IndexedContentModelExtensions.ToIndexedArray(
				hero.GetValiantCoreAbilities(_valiantTemplateMaster.Id, skinTemplateId)
					.Select(x => new ValiantStatusCoreAbilityConditionContentModel(x)));
		}

		private struct NotifyRecord
		{
			public object ThumbnailContentModel;
			public bool IsUnlocked;
			public ValiantStatusCoreAbilityConditionContentModel[] CoreAbilityContentModels;
		}

		/// <summary>
		/// The dialog of the hero or skin with the id, opened from a list of the coin shop. The list's
		/// charge coin, scroll position, order and search condition come along; the dialog shows none of them.
		/// </summary>
		public ChargeCoinShopValiantDetailDialogModel(DialogModelFactory factory, System.Func<long> getChargeCoin, float? viewPosition, ItemSortType sortItem, bool isDesc, HeroAbilityFilterCondition condition, ValiantSkinDeterminer id)
			: this(factory.ValiantModel, factory.Repository.ValiantTemplateUnlockInformations, factory.HelpModel,
				factory.Masters.ValiantSkuGroups.SelectMany(x => x.Items).First(x => new ValiantSkinDeterminer(x.TemplateId, x.SkinTemplateId).Equals(id)))
		{
		}
	}

	/// <summary>
	/// ヒーローアビリティ絞り込み条件
	/// </summary>
	public struct HeroAbilityFilterCondition
	{
		/// <summary>
		/// Holds the selected ability type and the selected abilities.
		/// </summary>
		public HeroAbilityFilterCondition(HeroAbilityType abilityType, IEnumerable<AbilityDisplayMaster> abilities) : this()
		{
			SelectedHeroAbilityType = abilityType;
			SelectedAbilities = abilities;
		}

		public HeroAbilityType SelectedHeroAbilityType { get; private set; }
		public IEnumerable<AbilityDisplayMaster> SelectedAbilities { get; private set; }
		/// <summary>
		/// Valid only when at least one ability is selected.
		/// </summary>
		public bool IsValid => SelectedAbilities.EmptyIfNull().Any();
		/// <summary>
		/// Maps each selected ability to its code.
		/// </summary>
		public IEnumerable<AbilityCode> AbilityCodes => SelectedAbilities.Select(x => x.Code);
	}

}
