/*
 * Declares IApi as one interface that combines the feature-area API interfaces, so a caller
 * holding IApi can reach all of their calls, and Api implements it. The partial IAllianceApi and
 * IAnnouncementApi parts list the calls those areas offer. Each call is asynchronous and takes an
 * optional CancellationToken and an optional progress reporter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using MessagePack;
using UnionSharedLibraries.Exceptions;

namespace Belsavio.DataModels
{
    public partial interface IApi : ILoginApi, IPortableAccountApi, ISocialAccountApi, IAdminToolsApi, IStartupApi, ColosseumApi, IAllianceApi, IAnnouncementApi, IApiVip, IBlacklistApi, IBookmarkApi, IChatApi, ICityApi, ICollaborationApi, ITorvatraPaymentApi, IFieldApi, IHeroApi, IInvitationApi, IItemApi, IJobApi, ILoginBonusApi, IMasterApi, IOptionApi, IPaymentApi, IPointShopApi, IProfileApi, IQuestApi, IRankingApi, IRankingEventApi, IReportApi, IResearchApi, ISerialCodeApi, IShopApi, ISoldierApi, IUpdateApi, IWarEventApi, IWorldApi
    {
    }
}

namespace Belsavio.DataModels
{
    public partial interface IAllianceApi
    {
        /// <summary>
        /// Calls without a request body expose only ct and progress. Calls with a body take it
        /// first, as arg.
        /// </summary>
        Task<GetAllianceBoardItemsResponse> GetAllianceBoardItems(CancellationToken ct = default, IProgress<float>? progress = null);
        Task<Null> NotifyAllianceBoardItem(NotifyAllianceBoardItemRequest arg, CancellationToken ct = default, IProgress<float>? progress = null);
        Task<GetAllianceMissionsResponse> GetAllianceMissions(CancellationToken ct = default, IProgress<float>? progress = null);
        Task<GetAllianceMissionHistoriesResponse> GetAllianceMissionHistories(CancellationToken ct = default, IProgress<float>? progress = null);
        Task<ReadAllianceMissionResultResponse> ReadAllianceMissionResult(ReadAllianceMissionResultRequest arg, CancellationToken ct = default, IProgress<float>? progress = null);
    }
}

namespace Belsavio.DataModels
{
    public partial interface IAnnouncementApi
    {
        /// <summary>
        /// Takes no request body, in the same way as the alliance read calls.
        /// </summary>
        Task<GetAnnouncementOutlinesResponse> GetAnnouncementOutlines(CancellationToken ct = default, IProgress<float>? progress = null);
    }
}
