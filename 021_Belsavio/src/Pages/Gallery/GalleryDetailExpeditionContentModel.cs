/*
 * Supplies the data for one expedition entry in the gallery detail view, built from an
 * ExpeditionModel and a GalleryItemExpedition. Most properties read straight through the item's
 * master. The ability and alliance-gift arrays are built once on first attach, and PreloadAsync
 * fetches the reward list. Only ExpeditionRewardContents raises change notifications, so it is the
 * one value a bound view sees change after binding.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages.Expedition;
using Belsavio.ResourceModel;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using GeneratedCommon.Tasks;
using System.Threading.Tasks;

namespace Belsavio.Pages.Gallery
{
    public class GalleryDetailExpeditionContentModel : DisposeOnDetachingBindableBase, IIdentifiable, IGalleryDetailContentModel
    {
        #region Fields

        /// <summary>
        /// One args instance is shared by every ExpeditionRewardContents notification, so none is
        /// allocated per change.
        /// </summary>
        private static readonly PropertyChangedEventArgs ExpeditionRewardContentsProperty = new PropertyChangedEventArgs(nameof(ExpeditionRewardContents));

        /// <summary>
        /// Backing storage for the notifying property. SetProperty takes a ref into this struct
        /// field, so the value is written in place.
        /// </summary>
        private NotifyRecord _value;

        private ExpeditionModel _expeditionModel;
        
        private GalleryItemExpedition _item;
        #endregion Fields

        #region Ctors

        public GalleryDetailExpeditionContentModel(ExpeditionModel expeditionModel, GalleryItemExpedition item)
        {
            _expeditionModel = expeditionModel;
            _item = item;
        }
        #endregion Ctors

        #region Properties

        #region IIdentifiable

        Identity IIdentifiable.Id => _item.MasterId.ToIdentity();

        #endregion

        
        public ExpeditionRewardThumbnailContentModel[] ExpeditionRewardContents
        {
            get { return _value.ExpeditionRewardContents; }
            set { SetProperty(ref _value.ExpeditionRewardContents, value, ExpeditionRewardContentsProperty); }
        }

        /// <summary>
        /// Title and Master cast GalleryMaster to GalleryMasterExpedition, which throws
        /// InvalidCastException if the item holds another master type.
        /// </summary>
        public string Title => ((GalleryMasterExpedition)_item.GalleryMaster).ExpeditionDestinationMaster.Name;

        public ExpeditionDestinationMaster Master => ((GalleryMasterExpedition)_item.GalleryMaster).ExpeditionDestinationMaster;

        public int ExpeditionCount => _item.ExpeditionCount;

        /// <summary>
        /// These are set only in OnFirstAttaching and raise no notification, so they stay null
        /// until the model is first attached.
        /// </summary>
        public ExpeditionAbilityListContentModel[] AbilityContentModels { get; private set; }
        public RewardPlanAllianceGift[] AllianceGifts { get; private set; }
        #endregion

        #region BindableBase

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            AbilityContentModels = CreateExpeditionAbilityContentModels().ToIndexedArray();
            AllianceGifts = Master.AllianceGiftMaster.EmptyIfNull().Select(x => x.ToRewardPlan()).ToArray();
        }
        #endregion

        private IEnumerable<ExpeditionAbilityListContentModel> CreateExpeditionAbilityContentModels()
        {
            // The null is cast to Position to select the CreateExpeditionDestinationInfo overload
            // that takes one. Each ability difference becomes one list entry model.
            return _expeditionModel
                .CreateExpeditionDestinationInfo(Master, (Position)null)
                .GetExpeditionAbilityDifferences()
                .Select(x => new ExpeditionAbilityListContentModel(x));
        }

        /// <summary>
        /// On success, each fetched reward becomes a thumbnail model. The setter then raises
        /// ExpeditionRewardContents, which the view routes to its reward list.
        /// </summary>
        public Task PreloadAsync(IAssetConsumer view) =>
            _expeditionModel
                .GetCollectionsAsync(Master.Id)
                .OnSuccess(result => ExpeditionRewardContents = result.Rewards.Select(x => new ExpeditionRewardThumbnailContentModel(x)).ToArray());

        #region NotifyRecord
        private struct NotifyRecord
        {
            public ExpeditionRewardThumbnailContentModel[] ExpeditionRewardContents;
        }
        #endregion
    }
}
