/*
 * Registers caller-supplied handlers that replace three API calls: fulfill result, field boss
 * additional info and equipment suite change. Each registration method first checks whether the
 * underlying client is a DummyApiClient. If it is, the method stores a lambda under the call's
 * name. That lambda casts the untyped request to its typed form and hands it to the supplied
 * function.
 */
using System;
using System.Threading.Tasks;
using GeneratedCommon.Api;

namespace Belsavio.DataModels
{
    public partial class Api:  IApi,ILoginApi,IPortableAccountApi,ISocialAccountApi,IAdminToolsApi,IStartupApi,ColosseumApi,IAllianceApi,IAnnouncementApi,IApiVip,IBlacklistApi,IBookmarkApi,IChatApi,ICityApi,ICollaborationApi,ITorvatraPaymentApi,IFieldApi,IHeroApi,IInvitationApi,IItemApi,IJobApi,ILoginBonusApi,IMasterApi,IOptionApi,IPaymentApi,IPointShopApi,IProfileApi,IQuestApi,IRankingApi,IRankingEventApi,IReportApi,IResearchApi,ISerialCodeApi,IShopApi,ISoldierApi,IUpdateApi,IWarEventApi,IWorldApi,IDisposable
    {
        public void RegisterGetFulfillResultMock(Func<GetFulfillResultRequest, Task<GetFulfillResultResponse>> f)
        {
            var d = _client as DummyApiClient;
            // When the client is null or not a dummy client, registration is silently skipped,
            // with no error.
            if(d == null) return;
            // The string key ties this handler to the call name. The isAsync argument is unused,
            // so both paths get the same Task.
            d.AddDummyLogic("GetFulfillResult", (req, isAsync) =>
            {
                // A request of any other runtime type makes this cast throw InvalidCastException.
                var r = f((GetFulfillResultRequest)req);
                return r;
            });
        }





        public void RegisterGetFieldBossAdditionalInfoMock(Func<GetFieldBossAdditionalInfoRequest, Task<GetFieldBossAdditionalInfoResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            d.AddDummyLogic("GetFieldBossAdditionalInfo", (req, isAsync) =>
            {
                var r = f((GetFieldBossAdditionalInfoRequest)req);
                return r;
            });
        }







        public void RegisterChangeEquipmentSuiteMock(Func<ChangeEquipmentSuiteRequest, Task<ChangeEquipmentSuiteResponse>> f)
        {
            var d = _client as DummyApiClient;
            if(d == null) return;
            // The Task from f is returned unawaited, so any fault in it surfaces only where the
            // caller awaits it.
            d.AddDummyLogic("ChangeEquipmentSuite", (req, isAsync) =>
            {
                var r = f((ChangeEquipmentSuiteRequest)req);
                return r;
            });
        }










    }
}
