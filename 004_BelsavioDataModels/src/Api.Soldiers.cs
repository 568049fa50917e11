/*
 * Sends soldier requests (delete, heal, and sending normal or crystal castle reinforcements back)
 * and the startup server URL lookup as POSTs through the shared _client. Each call runs OnRequest
 * before it and OnResponse after it. The four soldier calls wait on the shared _lock, so each one
 * waits while any other call holds it. GetServerUrl skips the lock and can run alongside them.
 * Every method returns what _client.Post returns, and it still reports to OnResponse when the call
 * fails.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
namespace Belsavio.DataModels
{
	public partial class Api
		:
			IApi,
			ILoginApi,
			IPortableAccountApi,
			ISocialAccountApi,
			IAdminToolsApi,
			IStartupApi,
			ColosseumApi,
			IAllianceApi,
			IAnnouncementApi,
			IApiVip,
			IBlacklistApi,
			IBookmarkApi,
			IChatApi,
			ICityApi,
			ICollaborationApi,
			ITorvatraPaymentApi,
			IFieldApi,
			IHeroApi,
			IInvitationApi,
			IItemApi,
			IJobApi,
			ILoginBonusApi,
			IMasterApi,
			IOptionApi,
			IPaymentApi,
			IPointShopApi,
			IProfileApi,
			IQuestApi,
			IRankingApi,
			IRankingEventApi,
			IReportApi,
			IResearchApi,
			ISerialCodeApi,
			IShopApi,
			ISoldierApi,
			IUpdateApi,
			IWarEventApi,
			IWorldApi,
			IDisposable
	{
	public async Task<DeleteSoldierResponse> DeleteSoldier(DeleteSoldierRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
	{
		// Starts as null, so OnResponse receives null when the wait is cancelled or Post throws.
		DeleteSoldierResponse res = null;
		bool lockTaken = false;
		// OnRequest fires before the lock wait, so a call cancelled while waiting still reports
		// its request and then a null response.
		OnRequest<DeleteSoldierRequest>("DeleteSoldier", arg);
		try
		{
			// Waiting inside try means a cancelled wait still reaches finally, which is why the
			// release must check lockTaken.
			await this._lock.WaitAsync(ct).ConfigureAwait(false);
			lockTaken = true;
			// The fourth argument is false here and in every soldier call, and true only in
			// GetServerUrl; the endpoint name and path are passed separately.
			res = await this._client.Post<DeleteSoldierRequest, DeleteSoldierResponse>("DeleteSoldier", "/Soldier/deleteSoldier", arg, false, ct, progress).ConfigureAwait(false);
			return res;
		}
		finally
		{
			// The lock is released in finally only when WaitAsync acquired it, as lockTaken records,
			// so a cancelled wait never releases a lock another call holds.
			if (lockTaken) this._lock.Release();
			// Runs after the lock is released, so the hook does not hold up other callers waiting
			// on _lock, and it runs on success and on failure alike.
			OnResponse<DeleteSoldierResponse>("DeleteSoldier", res);
		}
	}
	/// <summary>
	/// Follows the same order as DeleteSoldier: hook, lock, post, release, hook.
	/// </summary>
	public async Task<HealSoldierResponse> HealSoldier(HealSoldierRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
	{
		HealSoldierResponse res = null;
		bool lockTaken = false;
		OnRequest<HealSoldierRequest>("HealSoldier", arg);
		try
		{
			await this._lock.WaitAsync(ct).ConfigureAwait(false);
			lockTaken = true;
			res = await this._client.Post<HealSoldierRequest, HealSoldierResponse>("HealSoldier", "/Soldier/healSoldier", arg, false, ct, progress).ConfigureAwait(false);
			return res;
		}
		finally
		{
			if (lockTaken) this._lock.Release();
			OnResponse<HealSoldierResponse>("HealSoldier", res);
		}
	}
	/// <summary>
	/// Uses the same lock and hook sequence, posting to the reinforcement return path.
	/// </summary>
	public async Task<GoBackReinforcementResponse> GoBackReinforcement(GoBackReinforcementRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
	{
		GoBackReinforcementResponse res = null;
		bool lockTaken = false;
		OnRequest<GoBackReinforcementRequest>("GoBackReinforcement", arg);
		try
		{
			await this._lock.WaitAsync(ct).ConfigureAwait(false);
			lockTaken = true;
			res = await this._client.Post<GoBackReinforcementRequest, GoBackReinforcementResponse>("GoBackReinforcement", "/Soldier/goBackReinforcement", arg, false, ct, progress).ConfigureAwait(false);
			return res;
		}
		finally
		{
			if (lockTaken) this._lock.Release();
			OnResponse<GoBackReinforcementResponse>("GoBackReinforcement", res);
		}
	}
	/// <summary>
	/// Uses the same sequence again, posting to the crystal castle reinforcement path.
	/// </summary>
	public async Task<GoBackCrystalCastleReinforcementResponse> GoBackCrystalCastleReinforcement(GoBackCrystalCastleReinforcementRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
	{
		GoBackCrystalCastleReinforcementResponse res = null;
		bool lockTaken = false;
		OnRequest<GoBackCrystalCastleReinforcementRequest>("GoBackCrystalCastleReinforcement", arg);
		try
		{
			await this._lock.WaitAsync(ct).ConfigureAwait(false);
			lockTaken = true;
			res = await this._client.Post<GoBackCrystalCastleReinforcementRequest, GoBackCrystalCastleReinforcementResponse>("GoBackCrystalCastleReinforcement", "/Soldier/goBackCrystalCastleReinforcement", arg, false, ct, progress).ConfigureAwait(false);
			return res;
		}
		finally
		{
			if (lockTaken) this._lock.Release();
			OnResponse<GoBackCrystalCastleReinforcementResponse>("GoBackCrystalCastleReinforcement", res);
		}
	}
	/// <summary>
	/// Takes no lock, so it never waits for a soldier call and can run while another call holds
	/// _lock.
	/// </summary>
	public async Task<GetServerUrlResponse> GetServerUrl(GetServerUrlRequest arg, CancellationToken ct = default(CancellationToken), IProgress<float> progress = null)
	{
		GetServerUrlResponse res = null;
		OnRequest<GetServerUrlRequest>("GetServerUrl", arg);
		try
		{
			// Passes true as the fourth argument, where each soldier call passes false.
			res = await this._client.Post<GetServerUrlRequest, GetServerUrlResponse>("GetServerUrl", "/Startup/getServerUrl", arg, true, ct, progress).ConfigureAwait(false);
			return res;
		}
		finally
		{
			// Still reports a null result if Post throws or ct cancels the request.
			OnResponse<GetServerUrlResponse>("GetServerUrl", res);
		}
	}
	}
}
