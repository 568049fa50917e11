/*
 * Shared base for skin selection pages. It builds one toggle entry for the default skin and one
 * for each visible skin template of TemplateMaster. It keeps two marked entries: the selected one,
 * kept in sync with IsSelected, and the one matching OriginalSkinTemplateId, kept in sync with
 * IsCurrent. The first attach subscribes to changes of the current valiant and of this template's
 * unlock information; each change rebuilds the list and keeps the selection by id. Subclasses
 * supply the unread-story ids, which are loaded after each rebuild and then copied onto the
 * entries.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Valiant.Skin;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Valiant
{
	/// <summary>
	/// スキン選択のページ共通基底
	/// </summary>
	/// <seealso cref="WelneLio.ComponentModel.DisposeOnDetachingBindableBase" />
	public abstract class ValiantSkinSelectionPageModelBase : DisposeOnDetachingBindableBase
	{
		protected ValiantGroupModel _groupModel;
		protected bool _isDefaultSkinStoriesUnread;
		protected HashSet<int> _unreadSkinTemplateIds = new HashSet<int>();

		#region IMPL_INPC
		/// <summary>
		/// Backing storage for SkinContents; the setter passes the field by ref into SetProperty
		/// together with cached event args.
		/// </summary>
		public struct NotifyRecord
		{
			public ValiantSkinSelectionToggleContentModel[] SkinContents;
		}
		NotifyRecord _value;

		static readonly PropertyChangedEventArgs SkinContentsProperty = new PropertyChangedEventArgs(nameof(SkinContents));

		public ValiantSkinSelectionToggleContentModel[] SkinContents
		{
			get { return _value.SkinContents; }
			set
			{
				SetProperty(ref _value.SkinContents, value, SkinContentsProperty);
			}
		}
		#endregion
		protected ValiantModel ValiantModel => _groupModel.ValiantModel;
		protected Belsavio.DataModels.Valiant CurrentValiant => _groupModel.CurrentValiant.Item;

		protected virtual ValiantTemplateMaster TemplateMaster => CurrentValiant.Info.TemplateMaster;

		protected virtual int? OriginalSkinTemplateId => CurrentValiant.Info.SkinTemplateId;

		public ValiantSkinSelectionToggleContentModel SelectedContent
		{
			get { return _selectedContent; }
			set
			{
				var oldValue = _selectedContent;
				// The flags change only when SetProperty reports a new value, so assigning the
				// same entry again leaves both flags alone.
				if (SetProperty(ref _selectedContent, value))
				{
					if (oldValue != null) oldValue.IsSelected = false;
					if (value != null) value.IsSelected = true;
				}
			}
		}
		ValiantSkinSelectionToggleContentModel _selectedContent;

		public ValiantSkinSelectionToggleContentModel CurrentSkinTemplate
		{
			get { return _currentSkinTemplate; }
			set
			{
				var oldValue = _currentSkinTemplate;
				if (SetProperty(ref _currentSkinTemplate, value))
				{
					if (oldValue != null) oldValue.IsCurrent = false;
					if (value != null) value.IsCurrent = true;
				}
			}
		}
		ValiantSkinSelectionToggleContentModel _currentSkinTemplate;

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();

			Disposables.Add(
				_groupModel.CurrentValiant.Changed.Subscribe(
					_ =>
					{
						Refresh();
					}));

			Disposables.Add(
				ValiantModel.UnlockInformations
				.GetItemHolder(TemplateMaster.Id)
				.Changed.Subscribe(
					_ =>
					{
						Refresh();
					}));

			// The first build selects the original skin, so SelectedContent is set before the
			// parameterless Refresh reads it.
			Refresh(OriginalSkinTemplateId);
		}

		public abstract Task ChangeSkinAsync();

		public void Refresh()
		{
			// Reads SelectedContent.Id, so it throws NullReferenceException if called before any
			// build has set a selection.
			Refresh(SelectedContent.Id);
		}

		protected void Refresh(int? selectedSkin)
		{
			// The default skin always comes first, and each rebuild creates new entry objects.
			// Locked is the inverse of IsUnlocked, and the unread flag comes from the sets as they
			// stand before this rebuild's load.
			SkinContents = new[] { VisibleValiantSkinTemplate.DefaultSkin }
				.Concat(ValiantModel.Hero.Item.GetVisibleSkinTemplates(TemplateMaster.Id))
					.Select(x => new ValiantSkinSelectionToggleContentModel(
						x.SkinTemplateId,
						x.SkinTemplate,
						TemplateMaster.CreateValiantSkin(x.SkinTemplateId),
						!x.IsUnlocked,
						ExistsStoryUnread(x.SkinTemplateId))
					).ToArray();

			// First throws InvalidOperationException if no entry has the id, for example a
			// selected skin that is no longer visible. The same applies to the original skin id on
			// the next line.
			SelectedContent = SkinContents.First(x => x.Id == selectedSkin);
			CurrentSkinTemplate = SkinContents.First(x => x.Id == OriginalSkinTemplateId);

			// The load finishes later and updates whatever SkinContents holds at that moment,
			// which may be a newer list.
			LoadStoryUnreadSkinTemplateIdsAsync()
				.OnSuccess(() =>
				{
					foreach (var cm in SkinContents)
					{
						cm.IsStoryUnread = ExistsStoryUnread(cm.Id);
					}
				})
				.FireAndForget();
		}

		private bool ExistsStoryUnread(int? skinTemplateId)
		{
			// A null id stands for the default skin and uses its own flag instead of the id set.
			return skinTemplateId == null ? _isDefaultSkinStoriesUnread : _unreadSkinTemplateIds.Contains(skinTemplateId.Value);
		}

		protected abstract Task LoadStoryUnreadSkinTemplateIdsAsync();

		/// <summary>
		/// Matches by Id rather than by reference because every refresh replaces the entries.
		/// Returns -1 if nothing matches.
		/// </summary>
		public int ContentIndexOf(ValiantSkinSelectionToggleContentModel cm)
		{
			for (int i = 0; i < SkinContents.Length; i++)
			{
				var current = SkinContents[i];

				if (current.Id == cm.Id)
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// A locked skin is sold as point-shop goods and bought once in the game's own currency.
		/// </summary>
		public Task BuySkinAsync(ValiantSkinTemplate template)
		{
			var pointShop = ValiantModel.Parent.PointShop;
			// RequiredItemId is cast to BuyableItemIdPointShop, and its id picks the point-shop
			// item bought in quantity 1.
			var item = pointShop.Items.GetItem(((BuyableItemIdPointShop)template.RequiredItemId).Id.ToIdentity());
			return pointShop.BuyPointShopItemsAsync(item, 1);
		}
	}
}
