/*
 * Holds the state shared by the gallery pages and creates their page models, each of which
 * receives this instance. It forwards sub-models and equipment recipe masters from the game model.
 * GetGalleryItemsAsync runs a coroutine that fetches one category's items and sorts them by master
 * number. It then rebuilds GalleryItems with a detail content model for each item and hands the
 * sorted items back. GalleryItems stays null until that first call. The class also creates
 * material and smithy group models for pages reached from the gallery.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Materials;
using Belsavio.Pages.Smithy;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.Pages.Gallery
{
	public class GalleryGroupModel
	{
		#region fields

		GameModel _game;

		#endregion

		public GalleryGroupModel(GameModel gameModel)
		{
			_game = gameModel;
			// Null means there is no saved scroll position yet for the selection page.
			SelectionViewPosition = null;
		}

		public GalleryPageModel GetGallery() => new GalleryPageModel(this);

		public GallerySelectionPageModel GetGallerySelection() => new GallerySelectionPageModel(this);

		public GalleryDetailPageModel GetGalleryDetail() => new GalleryDetailPageModel(this);

		public GalleryMasterType SelectedCategory { get; set; }

		public GalleryModel Model => _game.Gallery;

		public SmithyModel SmithyModel => _game.Smithy;

		public BadgeModel BadgeModel => _game.Badge;

		public ExpeditionModel ExpeditionModel => _game.Expedition;

		public QuestModel QuestModel => _game.Quest;

		public GalleryItem CurrentItem { get; set; }

		public DictionaryInventory<IGalleryDetailContentModel> GalleryItems { get; private set; }

		public float? SelectionViewPosition { get; set; }

		public TaskCompletionSource<int> SelectMaterialTcs { get; set; }

		public IEnumerable<EquipmentRecipeMaster> EquipmentRecipeMasters => _game.Masters.EquipmentRecipes;

		public Task<IEnumerable<GalleryItem>> GetGalleryItemsAsync(GalleryMasterType masterType)
			=> TaskHelper.StartCoroutine<IEnumerable<GalleryItem>>(setResult => GetGalleryItemsIterator(setResult, masterType));

		IEnumerator GetGalleryItemsIterator(Action<IEnumerable<GalleryItem>> setResult, GalleryMasterType masterType)
		{
			// The gallery model takes the category as an int, so the enum value is cast to its
			// number.
			var t = Model.GetGalleryItemsAsync((int)masterType);
			yield return t;

			// OrderBy is deferred, so the caller's later enumeration of the result sorts t.Result
			// again.
			var galleryItems = t.Result.OrderBy(x => x.GalleryMaster.Number);

			// Each call replaces the inventory, so it only ever holds the most recently fetched
			// category.
			GalleryItems = new DictionaryInventory<IGalleryDetailContentModel>(true);
			// ToArray forces all detail models to be created before Reset receives them.
			var detailContentModels = CreateDetailContentModels(galleryItems).ToArray();
			GalleryItems.Reset(detailContentModels);

			setResult(galleryItems);
		}

		IEnumerable<IGalleryDetailContentModel> CreateDetailContentModels(IEnumerable<GalleryItem> items)
		{
			foreach (var item in items)
			{
				// Any discriminator without a case yields nothing, so GalleryItems can hold fewer
				// entries than there are items. Each cast must match its discriminator, or it
				// throws InvalidCastException.
				switch (item.GalleryMaster.Discriminator)
				{
					case GalleryMasterType.FieldBoss:
						yield return new GalleryDetailFieldBossContentModel((GalleryItemFieldBoss)item);
						break;
					case GalleryMasterType.Equipment:
						yield return new GalleryDetailEquipmentContentModel(this, (GalleryItemEquipment)item);
						break;
					case GalleryMasterType.Enhancer:
						yield return new GalleryDetailEnhancerContentModel((GalleryItemEnhancer)item);
						break;
					case GalleryMasterType.Expedition:
						yield return new GalleryDetailExpeditionContentModel(ExpeditionModel, (GalleryItemExpedition)item);
						break;
				}
			}
		}

		public MaterialGroupModel CreateMaterialGroupModel(int materialId) => new MaterialGroupModel(_game, materialId);

		/// <summary>
		/// First throws InvalidOperationException when no recipe has the given equipment master id.
		/// </summary>
		public SmithyGroupModel CreateSmithyGroupModel(int equipmentMasterId)
		{
			// 指定されたギャラリーマスター = 装備ＩＤのレシピを取得する
			var recipeMaster = _game.Masters.EquipmentRecipes.First(x => x.EquipmentMasterId == equipmentMasterId);
			return new SmithyGroupModel(_game, recipeMaster);
		}
	}
}
