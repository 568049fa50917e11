/*
 * Adds an IWorldApi overload that packs the client platform and language code into a
 * GetTransmigrateWorldRequest. It forwards the request with the cancellation token. The platform
 * defaults to the enum's zero value and the language code to null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public static class IWorldApiExtensions
	{
		public static Task<GetTransmigrateWorldResponse> GetTransmigrateWorldAsync(this IWorldApi api, ClientPlatformType clientPlatform = default(ClientPlatformType), String languageCode = null, CancellationToken ct = default(CancellationToken))
		{
			return api.GetTransmigrateWorldAsync(new GetTransmigrateWorldRequest(clientPlatform, languageCode), ct);
		}
	}
}
