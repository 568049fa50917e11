/*
 * Adds an ITroopsApi overload that wraps a troops skin master id, 0 if omitted, in a
 * ChangeTroopsSkinRequest and forwards it with the cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public static class ITroopsApiExtensions
	{
		public static Task<Null> ChangeTroopsSkinAsync(this ITroopsApi api, Int32 troopsSkinMasterId = default(Int32), CancellationToken ct = default(CancellationToken))
		{
			return api.ChangeTroopsSkinAsync(new ChangeTroopsSkinRequest(troopsSkinMasterId), ct);
		}
	}
}
