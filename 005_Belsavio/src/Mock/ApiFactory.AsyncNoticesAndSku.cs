/*
 * Serves mock responses for alliance-board, announcement, document, SKU purchase, war-event and
 * serial-code calls, using in-memory mock data and managers. Calls that change state take a sync
 * difference buffer, add, remove or update entries in it, then Confirm or ConfirmOnce it and wrap
 * the confirmed differences in a response. Every response is returned after an awaited Delay,
 * either through the two Delay<T> helpers or through ContinueWith. State shared across calls
 * includes the sync difference buffer, the payment, event and serial-code managers, and a counter
 * that changes which announcement banners are returned.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Belsavio.DataModels;
using Belsavio.DataModels.Mock;

namespace Belsavio.Mock
{
    public partial class ApiFactory : IApiFactory
    {
        #region IAllianceBoardApi

        /// <summary>
        /// The item is built by the caller before the wait, so any work or exception in building it
        /// happens synchronously.
        /// </summary>
        async Task<T> Delay<T>(T item)
        {
            await Delay();
            return item;
        }

        /// <summary>
        /// Creation is deferred until after the delay, so an exception thrown by itemCreator faults
        /// the returned task instead of the call itself.
        /// </summary>
        async Task<T> Delay<T>(Func<T> itemCreator)
        {
            await Delay();
            return itemCreator();
        }


        public Task<UpdateAllianceBoardItemResponse> UpdateAllianceBoardItemAsync(UpdateAllianceBoardItemRequest arg)
        {
            var syncDiff = this.GetSyncDifferenceBuffer();
            
            // An update is a remove of the stored item with the same Id followed by an add of the
            // new one; when no stored item matches, it is a plain add.
            var srcItem = AllianceBoardItems.FirstOrDefault(x => x.Id == arg.Id);
            if (srcItem != null)
                syncDiff.Remove(SyncRepositoryProperties.AllianceBoardItems, srcItem);
            syncDiff.Add(SyncRepositoryProperties.AllianceBoardItems, arg.Item);

            var diff = syncDiff.Confirm();
            return Delay(new UpdateAllianceBoardItemResponse(diff.AllianceBoardItems));
        }

        public Task<RemoveAllianceBoardItemResponse> RemoveAllianceBoardItemAsync(RemoveAllianceBoardItemRequest arg)
        {
            var syncDiff = this.GetSyncDifferenceBuffer();
            var srcItem = AllianceBoardItems.FirstOrDefault(x => x.Id == arg.Id);

            syncDiff.Remove(SyncRepositoryProperties.AllianceBoardItems, srcItem);

            var diff = syncDiff.Confirm();
            return Delay(new RemoveAllianceBoardItemResponse(diff.AllianceBoardItems));
        }

        #endregion

        #region IAnnouncementApi

        public async Task<GetAnnouncementOutlinesResponse> GetAnnouncementOutlinesAsync(GetAnnouncementOutlinesRequest arg)
        {
            var syncDiff = GetSyncDifferenceBuffer();
            await Delay();

            // The first call (count 0) returns every banner, and later calls take count % Length.
            // With 3 banners, counts 1, 2, 3 and 4 give 1, 2, 0 and 1 banners.
            var items =
                getAnnouncementOutlinesCount == 0 ?
                    RotationBanners :
                    RotationBanners.Take(getAnnouncementOutlinesCount % RotationBanners.Length);
            // Incremented after use, so the next call gets the next size in the cycle.
            getAnnouncementOutlinesCount++;

            syncDiff.Add(SyncRepositoryProperties.AnnouncementInfo, CreateAnnouncementInfo(items));
            var announcementInfo = syncDiff.ConfirmOnce(SyncRepositoryProperties.AnnouncementInfo).AnnouncementInfo;

            return new GetAnnouncementOutlinesResponse(
                items,
                Announcements.Select(p => p.Outline).ToArray(),
                announcementInfo);
        }

        public Task<GetAnnouncementDetailResponse> GetAnnouncementDetailAsync(GetAnnouncementDetailRequest arg)
        {
            // First throws if no announcement has the requested Id; because it runs inside the
            // creator, that exception surfaces from the returned task after the delay.
            return Delay(() => new GetAnnouncementDetailResponse(Announcements.First(x => x.Id == arg.Id).Detail));
        }

        #endregion

        #region IDocumentApi

        public Task<GetDocumentResponse> GetDocumentAsync(GetDocumentRequest arg)
        {
            // Builds 24 page-button items, each labelled key + "Button", with keys from PGN drawn
            // from one Random, so keys can repeat.
            var random = new System.Random();
            //PaginationテストのためのmockデータをResultに入れています
            var result = Enumerable.Range(0, 24).Select(x =>
            {
                var key = PGN.GetKey(random);
                return new DocumentItemPageButton(key, key + "Button") as DocumentItem;
            }).ToArray();

            return Delay(new GetDocumentResponse(result));
        }
        #endregion
        #region ISkuApi

        public Task<OpenSystemGiftsResponse> OpenSystemGiftsAsync()
        {
            // Gift items are read from the field buffer, registered with the payment manager as
            // unopened, then recorded as acquired for the first user in the repository.
            var items = _syncDifferenceBuffer.GetGiftItems();
            _paymentManager.AddUnopenedItems(items.ToArray());

            var syncDiffBuf = GetSyncDifferenceBuffer();

            syncDiffBuf.AddAcquiredGiftItems(syncDiffBuf.Repository.Users.First().Id, items);

            var syncDiff = syncDiffBuf.Confirm();

            var res = new OpenSystemGiftsResponse(syncDiff.AcquiredUserItems, syncDiff.AcquiredAchievements, syncDiff.AcquiredGiftItems);
            // The response is built before the delay; ContinueWith with default options runs
            // whatever the delay task's outcome and returns it.
            return Delay().ContinueWith(b => res);
        }

        public Task<ReadLoginBonusResponse> ReadLoginBonusAsync()
        {
            var syncDiff = GetSyncDifferenceBuffer();
            syncDiff.AddSyncDifferenceToAcquiredLoginBonuses();
            _paymentManager.MarkReadLoginBonus(syncDiff);

            // Here Confirm runs inside the continuation, after the delay, unlike the other SKU
            // calls.
            return Delay().ContinueWith(b => new ReadLoginBonusResponse(syncDiff.Confirm().AcquiredLoginBonuses));
        }

        /// <summary>Skuの取得</summary>
        protected virtual async Task<T> BuySkuItemAsyncInternal<T>(int skuId, int groupId, Func<SkuItemMaster, string, SyncDifferences, T> responseCreator)
        {
            // Buy runs before the ids are checked. If either id is 0, no lookup happens, skuItem
            // stays null and only the message is set; otherwise the item is found by skuId across
            // all groups, and First throws if none matches.
            _paymentManager.Buy(skuId);
            var syncDiff = GetSyncDifferenceBuffer();
            var message = "";
            SkuItemMaster skuItem = null;
            if (skuId == 0 || groupId == 0)
            {
                message = "何を購入したのかわかりません。\nCSにお問い合わせ下さい。";
            }
            else
            {
                skuItem = _paymentManager.SkuGroups.SelectMany(x => x.Items).First(x => x.Id == skuId);
            }

            await Delay();

            var diff = syncDiff.Confirm();
            // responseCreator turns item, message and confirmed differences into the concrete
            // response type, so Buy and ForceBuy share this path.
            return responseCreator(skuItem, message, diff);
        }

        public virtual async Task<BuySkuItemResponse> BuySkuItemAsync(BuySkuItemRequest arg)
        {
            // The ids come from the nested Purchase here, whereas the forced variant reads them
            // from the request itself.
            var skuId = arg.Purchase.GameSkuId;
            var groupId = arg.Purchase.SkuGroupId;
            var syncDiff = await BuySkuItemAsyncInternal(skuId, groupId,
                (s, e, d) => new BuySkuItemResponse(s, e, d));

            return syncDiff;
        }

        public virtual async Task<ForceBuySkuItemResponse> ForceBuySkuItemAsync(ForceBuySkuItemRequest arg)
        {
            var syncDiff = await BuySkuItemAsyncInternal(arg.GameSkuId, arg.SkuGroupId,
             (s, e, d) => new ForceBuySkuItemResponse(s, e, d));

            return syncDiff;
        }

        public Task<GetSkuLineupResponse> GetSkuLineupAsync(GetSkuLineupRequest arg)
        {
            var res = new GetSkuLineupResponse(SkuLineups: MockData.GetSkuLineup());
            return Delay().ContinueWith(b => res);
        }

        public Task<GetChargeCoinDetailResponse> GetChargeCoinDetailAsync(GetChargeCoinDetailRequest arg)
        {
            var res = new GetChargeCoinDetailResponse();
            return Delay().ContinueWith(b => res);
        }

        #endregion

        #region IWarEventApi

        public async Task<UpdateWarEventResponse> UpdateWarEventAsync(UpdateWarEventRequest arg)
        {
            // The delay runs before the buffer is fetched, the reverse of most calls here.
            await Delay();

            var syncDiff = GetSyncDifferenceBuffer();
            var openingWarEvent = _eventManager.GetOpeningWarEventOrDefault();
            const SyncRepositoryProperties warEventProperty = SyncRepositoryProperties.WarEvent;
            if (openingWarEvent != null)
            {
                // Same Discriminator as the stored event means Update, otherwise Add. With no
                // opening event, a stored one is removed, and if neither exists nothing is changed
                // before ConfirmOnce.
                if (openingWarEvent.Discriminator == syncDiff.Repository.WarEvent.Item?.Discriminator)
                    syncDiff.Update(warEventProperty, openingWarEvent);
                else
                    syncDiff.Add(warEventProperty, openingWarEvent);
            }
            else if (syncDiff.Repository.WarEvent.Item != null)
                syncDiff.Remove(warEventProperty, syncDiff.Repository.WarEvent.Item);
            var sync = syncDiff.ConfirmOnce(warEventProperty);

            return new UpdateWarEventResponse(sync.WarEvent);
        }

        #endregion

        #region ISerialCodeApi

        public Task<GetSerialCodeCampaignDetailResponse> GetSerialCodeCampaignDetailAsync(
            GetSerialCodeCampaignDetailRequest arg)
        {
            // First throws when no campaign has arg.Id; the match's Id is then passed to the
            // manager.
            var data = _serialCodeCampaignManager.GetSerialCodeCampaignData(SerialCodeCampaigns.First(x => x.Id == arg.Id).Id);

            return Delay(new GetSerialCodeCampaignDetailResponse(data));
        }

        public Task<SendSerialCodeResponse> SendSerialCodeAsync(SendSerialCodeRequest arg)
        {
            // Uses the field buffer directly rather than GetSyncDifferenceBuffer.
            var syncDiff = _syncDifferenceBuffer;

            _serialCodeCampaignManager.InputSerialCode(syncDiff, arg.SerialCode);

            // Read after InputSerialCode, so it reflects the result for this code.
            var resultType = _serialCodeCampaignManager.ResultType;

            var res = new SendSerialCodeResponse(resultType, syncDiff.Confirm());

            // After confirming, the field is replaced with a buffer created from the confirmed
            // one, so the next call starts from it.
            _syncDifferenceBuffer = syncDiff.CreateFromSource();

            return Delay().ContinueWith(b => res);
        }
        
        #endregion
    }
}
