/*
 * Exposes the shared HTTP client, shared API and API client, and builds a field realtime API from
 * a server URL, user id and serialization mode.
 */
using GeneratedCommon.Api;
using Belsavio.DataModels;
using SharedApi = Belsavio.DataModels.IApi;
using FieldApi = Belsavio.Field.DataModels.IFieldRealtimeApi;

namespace Belsavio
{
    public interface IApiFactory
    {
        HttpClientBase    HttpClient { get; }
        SharedApi         Api    { get; }
        ApiClientBase     Client { get; }

        FieldApi CreateFieldApi(
            string      serverUrl,
            int         userId,
            SerializationMode serialization);
    }
}
