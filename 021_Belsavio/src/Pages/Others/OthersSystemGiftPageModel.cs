/*
 * Loads the player's system gifts for a gift page and publishes them as bindable content models.
 * LoadAsync runs LoadIterator as a coroutine. The coroutine waits for the inventory model's fetch,
 * wraps each gift, sets Gifts, counts the gifts that have not expired into GiftCount, and then has
 * the group model refresh its cached gift count. Both bindable values live in one private struct.
 * Opening gifts is passed to the inventory model and does not reload the list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;

namespace Belsavio.Pages.Others
{
    public class OthersSystemGiftPageModel : BindableBase
    {
        public OthersSystemGiftPageModel(OthersGroupModel groupModel)
        {
            GroupModel = groupModel;
            _inventoryModel = groupModel.InventoryModel;
        }

        #region Properties

        /// <summary>
        /// SetProperty takes refs to this struct's members, which compiles only because _value is a
        /// field. Wrapping it in a property would break the setters below.
        /// </summary>
        private NotifyRecord _value;

        /// <summary>
        /// These event-args instances are shared and reused for every change notification of Gifts
        /// and GiftCount.
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs GiftsProperty = new System.ComponentModel.PropertyChangedEventArgs("Gifts");
        private static readonly System.ComponentModel.PropertyChangedEventArgs GiftCountProperty = new System.ComponentModel.PropertyChangedEventArgs("GiftCount");

        private OthersGroupModel GroupModel { get; set; }

        public OthersSystemGiftContentModel[] Gifts
        {
            get { return _value.Gifts; }
            set { SetProperty(ref _value.Gifts, value, GiftsProperty); }
        }

        public int GiftCount
        {
            get { return _value.GiftCount; }
            set { SetProperty(ref _value.GiftCount, value, GiftCountProperty); }
        }
        #endregion

        private InventoryModel _inventoryModel;

        public Task LoadAsync(CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(LoadIterator(), null);
        }

        private IEnumerator LoadIterator()
        {
            var t = _inventoryModel.GetSystemGiftsAsync();
            // An already finished task is used at once, without yielding to the coroutine runner.
            if (!t.IsCompleted)
            {
                yield return t;
            }
            // If the fetch faulted, reading Result throws here and the remaining steps do not run.
            var gifts = t.Result;
            // ToArray runs the deferred Select once, so each content model is created a single
            // time.
            Gifts = ToContentModels(gifts).ToArray();

            var receiptPossibilityGifts = AvailableGifts;
            // Example: five gifts with two expired gives GiftCount 3.
            GiftCount = receiptPossibilityGifts?.Count() ?? 0;
            // This runs only after GiftCount is set, so the cache refresh follows the new list.
            GroupModel.UpdateSystemGiftCountCache();
        }

        public IEnumerable<OthersSystemGiftContentModel> AvailableGifts
        {
            // This requires Gifts to be loaded first, because Where throws on a null array. It
            // builds a new array on each read.
            get { return Gifts.Where(x => !x.IsExpired).ToArray(); }
        }

        private IEnumerable<OthersSystemGiftContentModel> ToContentModels(IEnumerable<SystemGift> gifts)
        {
            return gifts.Select(gift => new OthersSystemGiftContentModel(gift));
        }

        public Task<IEnumerable<RewardPlan>> OpenSystemGiftsAsync(int[] giftIds)
        {
            // The IDs are passed through unchanged. Gifts and GiftCount stay as they are until
            // LoadAsync runs again.
            return _inventoryModel.OpenSystemGiftsAsync(giftIds);
        }

        private struct NotifyRecord
        {
            public OthersSystemGiftContentModel[] Gifts;
            public int GiftCount;
        }
    }
}
