/*
 * Exposes colosseum ranking event timing settings and fetches an event's outline and progress for
 * a world id. Nothing is cached: each property read goes back to Parent.Masters, and each request
 * goes to Parent.Api.
 */
using Belsavio.DataModels;
using System.Threading.Tasks;
using System.Threading;

namespace Belsavio.Models;
public class ColosseumRankingEventModel:ChildModelBase
{
    public int ColosseumRankingEventPreparationSeconds => SmallMasterStaticGameSettings.ColosseumRankingEventPreparationSeconds;
    public int ColosseumRankingEventResultDisplaySeconds => SmallMasterStaticGameSettings.ColosseumRankingEventResultDisplaySeconds;
    public int GetColosseumRankingEventProgressIntervalSeconds => SmallMasterStaticGameSettings.GetColosseumRankingEventProgressIntervalSeconds;

    private SmallMasterStaticGameSettings SmallMasterStaticGameSettings => Parent.Masters.SmallMasterStaticGameSettings;
    /// <summary>
    /// Parent.Api must implement IColosseumRankingEventApi, or the cast throws InvalidCastException
    /// when either request is made.
    /// </summary>
    private IColosseumRankingEventApi Api => (IColosseumRankingEventApi)Parent.Api;
    public Task<GetColosseumRankingEventOutlineResponse> GetColosseumRankingEventOutlineAsync(int worldId, CancellationToken ct)
        => Api.GetColosseumRankingEventOutlineAsync(worldId,ct);
    public Task<GetColosseumRankingEventProgressResponse> GetColosseumRankingEventProgressAsync(int worldId, CancellationToken ct)
        => Api.GetColosseumRankingEventProgressAsync(worldId, ct);
}
