/*
 * Sends city bonus, collaboration code, fulfil result and field detail requests as HTTP POSTs
 * through the shared _client, each with a fixed call name, a fixed path and useGZip set to false.
 * Every typed method reports the request to OnRequest before anything else and reports the outcome
 * to OnResponse afterwards. All but GetFulfillResult hold the shared _lock across the whole Post,
 * so those calls queue behind one another. Each typed method has an object overload that casts the
 * request and awaits the typed method with no cancellation token or progress. That overload then
 * returns the response boxed as object.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace Belsavio.DataModels {
using System.Runtime.CompilerServices;
public partial class Api :    IApi  ,        ILoginApi  ,        IPortableAccountApi  ,        ISocialAccountApi  ,        IAdminToolsApi  ,        IStartupApi  ,        ColosseumApi  ,        IAllianceApi  ,        IAnnouncementApi  ,        IApiVip  ,        IBlacklistApi  ,        IBookmarkApi  ,        IChatApi  ,        ICityApi  ,        ICollaborationApi  ,        ITorvatraPaymentApi  ,        IFieldApi  ,        IHeroApi  ,        IInvitationApi  ,        IItemApi  ,        IJobApi  ,        ILoginBonusApi  ,        IMasterApi  ,        IOptionApi  ,        IPaymentApi  ,        IPointShopApi  ,        IProfileApi  ,        IQuestApi  ,        IRankingApi  ,        IRankingEventApi  ,        IReportApi  ,        IResearchApi  ,        ISerialCodeApi  ,        IShopApi  ,        ISoldierApi  ,        IUpdateApi  ,        IWarEventApi  ,        IWorldApi  ,     IDisposable {
/// <summary>
/// Holds _lock for the whole Post so locked calls run one at a time. The finally releases only when
/// this call took the lock, so a cancelled WaitAsync that never took the lock releases nothing.
/// OnResponse always runs, with a null result when the Post threw or was
/// cancelled.
/// </summary>
public virtual async System.Threading.Tasks.Task<ReadCityBonusSneakerResponse>      ReadCityBonusSneaker( ReadCityBonusSneakerRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null  ) { try { OnRequest("ReadCityBonusSneaker", arg); ReadCityBonusSneakerResponse result = null; bool lockTaken = false; try { await _lock.WaitAsync(ct); lockTaken = true; result = await _client.Post<ReadCityBonusSneakerRequest , ReadCityBonusSneakerResponse>( "ReadCityBonusSneaker", "/City/readCityBonusSneaker", arg, useGZip                : false                        , ct: ct, progress: progress)            .ConfigureAwait(false);} finally { if (lockTaken) _lock.Release();OnResponse("ReadCityBonusSneaker", result);} return result; } catch(Exception ex) { throw ex ; } }
/// <summary>
/// Casts req to ReadCityBonusSneakerRequest, so a request of any other type throws
/// InvalidCastException before OnRequest runs or anything is sent. The inner call gets the default
/// token, so a caller on this path cannot cancel the wait on _lock or the Post.
/// </summary>
public virtual async System.Threading.Tasks.Task<object>       ReadCityBonusSneaker( object req, Type tReq, Type tRes) { var func = new Func<ReadCityBonusSneakerRequest,System.Threading.Tasks.Task<ReadCityBonusSneakerResponse>>(x => this.ReadCityBonusSneaker(x)); var res = await func((ReadCityBonusSneakerRequest)req); return res as object; }

/// <summary>
/// Follows the same lock and hook order as ReadCityBonusSneaker, posting to
/// /Collaboration/validateCollaborationCode. OnRequest fires before WaitAsync, so hooks see the
/// request even while it is still queued behind another locked call.
/// </summary>
public virtual async System.Threading.Tasks.Task<ValidateCollaborationCodeResponse>      ValidateCollaborationCode( ValidateCollaborationCodeRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null  ) { try { OnRequest("ValidateCollaborationCode", arg); ValidateCollaborationCodeResponse result = null; bool lockTaken = false; try { await _lock.WaitAsync(ct); lockTaken = true; result = await _client.Post<ValidateCollaborationCodeRequest , ValidateCollaborationCodeResponse>( "ValidateCollaborationCode", "/Collaboration/validateCollaborationCode", arg, useGZip                : false                        , ct: ct, progress: progress)            .ConfigureAwait(false);} finally { if (lockTaken) _lock.Release();OnResponse("ValidateCollaborationCode", result);} return result; } catch(Exception ex) { throw ex ; } }
/// <summary>
/// Casts req to ValidateCollaborationCodeRequest and runs the typed call with default cancellation
/// and no progress, so it still takes _lock.
/// </summary>
public virtual async System.Threading.Tasks.Task<object>       ValidateCollaborationCode( object req, Type tReq, Type tRes) { var func = new Func<ValidateCollaborationCodeRequest,System.Threading.Tasks.Task<ValidateCollaborationCodeResponse>>(x => this.ValidateCollaborationCode(x)); var res = await func((ValidateCollaborationCodeRequest)req); return res as object; }

/// <summary>
/// Shares _lock with the validate call, so a validate and an activate issued together reach the
/// server one after the other and never overlap. If ct is cancelled during the wait, lockTaken
/// stays false and OnResponse receives null.
/// </summary>
public virtual async System.Threading.Tasks.Task<ActivateCollaborationCodeResponse>      ActivateCollaborationCode( ActivateCollaborationCodeRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null  ) { try { OnRequest("ActivateCollaborationCode", arg); ActivateCollaborationCodeResponse result = null; bool lockTaken = false; try { await _lock.WaitAsync(ct); lockTaken = true; result = await _client.Post<ActivateCollaborationCodeRequest , ActivateCollaborationCodeResponse>( "ActivateCollaborationCode", "/Collaboration/activateCollaborationCode", arg, useGZip                : false                        , ct: ct, progress: progress)            .ConfigureAwait(false);} finally { if (lockTaken) _lock.Release();OnResponse("ActivateCollaborationCode", result);} return result; } catch(Exception ex) { throw ex ; } }
/// <summary>
/// Casts req to ActivateCollaborationCodeRequest; a mismatched type throws here, and the boxed
/// result is null only when the typed call returns null.
/// </summary>
public virtual async System.Threading.Tasks.Task<object>       ActivateCollaborationCode( object req, Type tReq, Type tRes) { var func = new Func<ActivateCollaborationCodeRequest,System.Threading.Tasks.Task<ActivateCollaborationCodeResponse>>(x => this.ActivateCollaborationCode(x)); var res = await func((ActivateCollaborationCodeRequest)req); return res as object; }

/// <summary>
/// Unlike the other calls here, this one never waits on _lock. It can therefore be in flight while
/// a locked call holds the lock, and a slow locked call does not delay it. OnResponse still runs in
/// the finally, with null when the Post throws.
/// </summary>
public virtual async System.Threading.Tasks.Task<GetFulfillResultResponse>      GetFulfillResult( GetFulfillResultRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null  ) { try { OnRequest("GetFulfillResult", arg); GetFulfillResultResponse result = null; try {  result = await _client.Post<GetFulfillResultRequest , GetFulfillResultResponse>( "GetFulfillResult", "/TorvatraPayment/getFulfillResult", arg, useGZip                : false                        , ct: ct, progress: progress)            .ConfigureAwait(false);} finally {OnResponse("GetFulfillResult", result);} return result; } catch(Exception ex) { throw ex ; } }
/// <summary>
/// Casts req to GetFulfillResultRequest and awaits the unlocked typed call, so this path does not
/// queue on _lock either.
/// </summary>
public virtual async System.Threading.Tasks.Task<object>       GetFulfillResult( object req, Type tReq, Type tRes) { var func = new Func<GetFulfillResultRequest,System.Threading.Tasks.Task<GetFulfillResultResponse>>(x => this.GetFulfillResult(x)); var res = await func((GetFulfillResultRequest)req); return res as object; }

/// <summary>
/// Posts to /Field/getFieldDetails under _lock. Because the lock is held across the whole awaited
/// Post, a slow response here delays the other locked calls until this Post returns or throws.
/// </summary>
public virtual async System.Threading.Tasks.Task<GetFieldDetailsResponse>      GetFieldDetails( GetFieldDetailsRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null  ) { try { OnRequest("GetFieldDetails", arg); GetFieldDetailsResponse result = null; bool lockTaken = false; try { await _lock.WaitAsync(ct); lockTaken = true; result = await _client.Post<GetFieldDetailsRequest , GetFieldDetailsResponse>( "GetFieldDetails", "/Field/getFieldDetails", arg, useGZip                : false                        , ct: ct, progress: progress)            .ConfigureAwait(false);} finally { if (lockTaken) _lock.Release();OnResponse("GetFieldDetails", result);} return result; } catch(Exception ex) { throw ex ; } }
/// <summary>
/// Casts req to GetFieldDetailsRequest and returns the typed response as object, so a caller
/// needing the concrete type must cast it back.
/// </summary>
public virtual async System.Threading.Tasks.Task<object>       GetFieldDetails( object req, Type tReq, Type tRes) { var func = new Func<GetFieldDetailsRequest,System.Threading.Tasks.Task<GetFieldDetailsResponse>>(x => this.GetFieldDetails(x)); var res = await func((GetFieldDetailsRequest)req); return res as object; }

}}
