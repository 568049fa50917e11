/*
 * Picks a field boss to recommend to the player, matching the master chosen by
 * FieldBossRecommendaterSetting. The constructor subscribes to march-job updates, which can switch
 * the recommended master and which record field-boss march destinations. A search merges those
 * positions with the player's own alliance help requests, which are loaded lazily and cached until
 * the master changes or the set grows large. Bosses already in Updater.Details are ranked first,
 * and FieldModel is queried for the nearest recorded position only when none of them qualifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Field.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Field
{
	public class FieldBossRecommendater : IDisposable
	{
		/// <summary>
		/// Subscription to RepositoryJobUpdated; disposing it stops updates to the position set.
		/// </summary>
		private IDisposable _disposable;
		/// <summary>
		/// Set once help requests are merged into the position set, and reset whenever the set is
		/// cleared so the next search reloads them.
		/// </summary>
		private bool _isAttackedFieldBossPositionsLoaded;

		public void Dispose()
		{
			_disposable.Dispose();
		}

		private TerrainViewModel Terrain { get; }
		private FieldObjectUpdater Updater { get; }
		private AllianceModel AllianceModel { get; }
		private FieldModel FieldModel { get; }

		private FieldBossRecommendaterSetting Setting => FieldModel.FieldBossRecommendaterSetting;
		private FieldBossMaster RecommendedFieldBossMaster => Setting.RecommendedFieldBossMaster;

		/// <summary>
		/// Destinations of field-boss marches plus positions from the player's matching help
		/// requests, shared by the job callback and the searches.
		/// </summary>
		private readonly HashSet<PositionIndex> _attackingFieldBossPositions = new HashSet<PositionIndex>();

		public FieldBossRecommendater(TerrainViewModel terrain, FieldObjectUpdater updater, AllianceModel allianceModel, FieldModel fieldModel)
		{
			Terrain = terrain;
			Updater = updater;
			AllianceModel = allianceModel;
			FieldModel = fieldModel;

			_disposable = Updater.RepositoryJobUpdated.Subscribe(AddAttackingFieldBossInfo);
		}

		private void AddAttackingFieldBossInfo(JobMarch job)
		{
			// True means the recommended master just changed, so positions gathered for the
			// previous master are dropped before this destination is added.
			if (Setting.TrySetRecommendFieldBoss(job))
			{
				ClearAttackingFieldBossPositions();
			}
			// Only field-boss attack destinations are added.
			if (job.MarchType == MarchType.GoFieldBoss)
			{
				_attackingFieldBossPositions.Add(job.Destination);
			}
		}

		private async Task<HashSet<PositionIndex>> GetAttackingFieldBossPositions(int playerId, CancellationToken ct)
		{
			if (_isAttackedFieldBossPositionsLoaded)
			{
				// The cache is reused below 50 entries; at 50 or more it is emptied and rebuilt
				// from the help requests.
				if (_attackingFieldBossPositions.Count < 50)
				{
					return _attackingFieldBossPositions;
				}
				else
				{
					ClearAttackingFieldBossPositions();
				}
			}

			var recruitments = await AllianceModel.GetFieldBossHelpRequestsAsync(ct);
			var mode = Setting.Mode;
			// Keeps only requests posted by this player whose boss matches the recommended master
			// under the current mode.
			foreach (var x in recruitments.Where(x => (x.UserOutline.Id == playerId) && Setting.IsMatch(RecommendedFieldBossMaster, x.FieldBoss.FieldBoss.FieldBossMaster, mode)))
			{
				_attackingFieldBossPositions.Add(x.FieldBoss.ActualPosition);
			}

			_isAttackedFieldBossPositionsLoaded = true;
			return _attackingFieldBossPositions;
		}

		private void ClearAttackingFieldBossPositions()
		{
			_attackingFieldBossPositions.Clear();
			_isAttackedFieldBossPositionsLoaded = false;
		}

		public async Task<RecommendedFieldBoss?> SearchRecommendedFieldBossAsync(CancellationToken ct)
		{
			if (RecommendedFieldBossMaster == null)
			{
				return null;
			}

			var cityPosition = Terrain.CityPosition.Item;
			var playerId = this.Terrain.FieldModel.UserRepository.User.Item.Id;
			var attackingPositions = await GetAttackingFieldBossPositions(playerId, ct);

			var mode = Setting.Mode;

			// A loaded boss qualifies if it matches the master and is either in the position set
			// or free to take: unsummoned or summoned by this player, unprotected and at full
			// life. It must also be attackable with the current energy capacity. Sorting by Order
			// puts help-requested bosses first unless they are over 200 farther away.
			var list =
			(
				from x in Updater.Details.Items
				where x.Detail is FieldDetailFieldBoss
				where Setting.IsMatch(RecommendedFieldBossMaster, ((FieldDetailFieldBoss)x.Detail).FieldBoss.FieldBossMaster, mode)
				where attackingPositions.Contains(x.Detail.Position) || (
					(((FieldDetailFieldBoss)x.Detail).IsSummoned == false || ((FieldDetailFieldBoss)x.Detail).SummonerInfo.Summoner.Id == playerId) &&
					((FieldDetailFieldBoss)x.Detail).IsProtected == false &&
					((FieldDetailFieldBoss)x.Detail).FieldBoss.Life == ((FieldDetailFieldBoss)x.Detail).FieldBoss.FieldBossMaster.MaxLife
					)
				where
					((FieldDetailFieldBoss)x.Detail).FieldBoss.IsAttackAvailableWithEnergyCapacity == true
				select new RecommendedFieldBoss
				{
					Boss = (FieldDetailFieldBoss)x.Detail,
					Distance = GetActualDistance(cityPosition, x.Detail.Position),
					IsHelpRequested = attackingPositions.Contains(((FieldDetailFieldBoss)x.Detail).ActualPosition),
				}
			)
			.OrderBy(x => x.Order).ToArray();

			// Takes the best-ranked boss that is unique, help-requested, or not targeted by
			// another player's field-boss march; with none, FirstOrDefault yields a default struct
			// whose null Boss makes IsInvalid true.
			var resultFromFieldObject = list
				.FirstOrDefault(x =>
					x.Boss.FieldBoss.IsUnique == true ||
					x.IsHelpRequested == true ||
					Updater.Jobs.Items
					.Where(y => y.Job.MarchType == MarchType.GoFieldBoss && y.Job.Relationship != UserRelationship.Self)
					.All(y => y.Job.Destination != x.Boss.ActualPosition));

			if (resultFromFieldObject.IsInvalid == false)
			{
				return resultFromFieldObject;
			}

			// Fallback: the nearest recorded position within raw distance 100, fetched and treated
			// as help-requested.
			var candidatePositions = GetPositionCandidates(cityPosition);

			if (candidatePositions.Any() == false)
			{
				return null;
			}

			var positionCandidate = candidatePositions.First();

			var fieldObjects = await FieldModel.GetFieldDetailsAsync(positionCandidate, 0, ct);

			var fieldDetailTarget = fieldObjects
				.OfType<FieldDetailFieldBoss>()
				.FirstOrDefault();

			if (fieldDetailTarget == null)
			{
				return null;
			}

			var result = new RecommendedFieldBoss
			{
				Boss = fieldDetailTarget,
				Distance = GetActualDistance(cityPosition, positionCandidate),
				IsHelpRequested = true,
			};

			return result;
		}

		private PositionIndex[] GetPositionCandidates(Position cityPosition)
		{
			var result = _attackingFieldBossPositions
				.Where(x => PositionIndex.GetDistance(cityPosition, x) <= 100)
				.OrderBy(x => GetActualDistance(cityPosition, x)).ToArray();

			return result;
		}

		/// <summary>
		/// Scales the grid distance by the terrain march rate between the points, so equal grid
		/// distances can rank differently.
		/// </summary>
		private double GetActualDistance(PositionIndex origin, PositionIndex destination)
		{
			var result = PositionIndex.GetDistance(origin, destination);
			result *= this.Terrain.FieldModel.WorldTerrain.GetMarchEffectiveRate(origin, destination);
			return result;
		}

		public struct RecommendedFieldBoss
		{
			public FieldDetailFieldBoss Boss;
			public double Distance;
			public bool IsHelpRequested;

			private double? _order;

			public double Order
			{
				get
				{
					if (this.Boss == null)
					{
						return double.MaxValue;
					}

					if (_order.HasValue == false)
					{
						// Example: a help-requested boss at distance 250 gets 50 and ranks ahead
						// of an unrequested one at 120.
						_order = Distance - (IsHelpRequested ? 200 : 0);
					}
					return _order.Value;
				}
			}

			internal bool IsInvalid => this.Boss == null;
		}
	}
}
