/*
 * Wraps server endpoints as async methods on Api: each one calls OnRequest with its name and
 * argument, posts the argument to a fixed path through _client.Post, then calls OnResponse with
 * the result. OnResponse runs in a finally block, so it fires even when the post throws or is
 * cancelled, receiving null in that case before the exception propagates. ReadLoginBonus alone
 * waits on _lock before posting; the other methods never touch it.
 */
using System;
using System.Threading.Tasks;
using System.Threading;

namespace Belsavio.DataModels
{
	public partial class Api
	{
		public async Task<ReadLoginBonusResponse> ReadLoginBonus(ReadLoginBonusRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			OnRequest("ReadLoginBonus", arg);
			// Starts null so that OnResponse in the finally block receives null if the post fails.
			ReadLoginBonusResponse responseBuffer = null;
			// Set only after WaitAsync returns, so a cancelled wait leaves it false.
			bool lockTaken = false;
			try
			{
				await _lock.WaitAsync(ct);
				lockTaken = true;
				// With ConfigureAwait(false), the release and OnResponse may run on a thread-pool
				// thread instead of the caller's context.
				responseBuffer = await _client.Post<ReadLoginBonusRequest, ReadLoginBonusResponse>("ReadLoginBonus", "/LoginBonus/readLoginBonus", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				// Release only the permit this call took; if WaitAsync threw (cancellation)
				// before taking one, releasing unconditionally could push the count above its
				// limit or free another caller's permit.
				if (lockTaken) _lock.Release();
				OnResponse("ReadLoginBonus", responseBuffer);
			}

			// Reached only when the post succeeds; otherwise its exception propagates after the
			// finally block.
			return responseBuffer;
		}
	}

	public partial class Api
	{
		/// <summary>
		/// Takes no permit from _lock, so calls to this and the methods below can overlap each
		/// other and a pending ReadLoginBonus.
		/// </summary>
		public async Task<GetUniversalAllianceMastersResponse> GetUniversalAllianceMasters(GetUniversalAllianceMastersRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			OnRequest("GetUniversalAllianceMasters", arg);
			GetUniversalAllianceMastersResponse responseBuffer = null;
			try
			{
				responseBuffer = await _client.Post<GetUniversalAllianceMastersRequest, GetUniversalAllianceMastersResponse>("GetUniversalAllianceMasters", "/Master/getUniversalAllianceMasters", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				// Runs for success and failure alike, so OnResponse must accept a null response.
				OnResponse("GetUniversalAllianceMasters", responseBuffer);
			}

			return responseBuffer;
		}
	}

	public partial class Api
	{
		public async Task<GetAllianceMastersResponse> GetAllianceMasters(GetAllianceMastersRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			OnRequest("GetAllianceMasters", arg);
			GetAllianceMastersResponse responseBuffer = null;
			try
			{
				responseBuffer = await _client.Post<GetAllianceMastersRequest, GetAllianceMastersResponse>("GetAllianceMasters", "/Master/getAllianceMasters", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				OnResponse("GetAllianceMasters", responseBuffer);
			}

			return responseBuffer;
		}
	}

	public partial class Api
	{
		public async Task<GetVipRankMastersResponse> GetVipRankMasters(GetVipRankMastersRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			OnRequest("GetVipRankMasters", arg);
			GetVipRankMastersResponse responseBuffer = null;
			try
			{
				responseBuffer = await _client.Post<GetVipRankMastersRequest, GetVipRankMastersResponse>("GetVipRankMasters", "/Master/getVipRankMasters", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				OnResponse("GetVipRankMasters", responseBuffer);
			}

			return responseBuffer;
		}
	}

	public partial class Api
	{
		public async Task<GetSmallMastersResponse> GetSmallMasters(GetSmallMastersRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			OnRequest("GetSmallMasters", arg);
			GetSmallMastersResponse responseBuffer = null;
			try
			{
				responseBuffer = await _client.Post<GetSmallMastersRequest, GetSmallMastersResponse>("GetSmallMasters", "/Master/getSmallMasters", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				OnResponse("GetSmallMasters", responseBuffer);
			}

			return responseBuffer;
		}
	}

	public partial class Api
	{
		/// <summary>
		/// Same shape as the other master fetches; only the endpoint name, path and types differ.
		/// </summary>
		public async Task<GetBuildingMastersResponse> GetBuildingMasters(GetBuildingMastersRequest arg, CancellationToken ct, IProgress<float> progress)
		{
			OnRequest("GetBuildingMasters", arg);
			GetBuildingMastersResponse responseBuffer = null;
			try
			{
				responseBuffer = await _client.Post<GetBuildingMastersRequest, GetBuildingMastersResponse>("GetBuildingMasters", "/Master/getBuildingMasters", arg, false, ct, progress).ConfigureAwait(false);
			}
			finally
			{
				OnResponse("GetBuildingMasters", responseBuffer);
			}

			return responseBuffer;
		}
	}
}
