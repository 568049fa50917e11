/*
 * Gathers stat boosts from two sources in SyncRepository, boost-type jobs and the world ability,
 * and reduces overlapping boosts to the one with the most time left. GetLater is that reduction
 * rule; GetLatestBoosts applies it to a fixed list and GetBoostHolder to a live holder.
 * BoostChanged merges change signals from both sources, so callers know when to recompute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public static class BoostExtensions
	{
		/// <summary>
		/// ジョブ的効果の変更通知
		/// </summary>
		internal static IObservable<Null> BoostChanged(this SyncRepository repository)
		{
			// The job payload is dropped as Null so this stream can be merged with the world
			// ability stream.
			IObservable<Null> job = repository.Jobs
											  .Where(x => x.Discriminator == JobType.Boost)
											  .Changed
											  .Select(x => null as Null);

			// Only world ability changes for ParameterCode.Barrier feed this signal.
			IObservable<Null> ws =
				repository.WorldAbilityChanged(ParameterCode.Barrier)
						  .Select(x => null as Null);
			
			return Observable.Merge(job, ws);
		}

		// 現在の時刻から見て、残りが長い方を返す
		private static IBoost GetLater(IBoost a, IBoost b)
		{
			// どちらかがnull => もう片方
			if(a == null) return b;
			// When both remainders are equal, b is returned.
			if(b == null) return a;

			// 残りが長い方
			return 
				a.RemainderTime > b.RemainderTime
				? a : b;
		}

		/// <summary>
		/// boostsから、同じBoostParameterを持ったものに対して、
		/// 残り時間が長いものだけを返す
		/// </summary>
		public static IEnumerable<IBoost> GetLatestBoosts(this IEnumerable<IBoost> boosts)
		{
			// ParameterCodeでグルーピング
			var grouping = boosts.GroupBy(x => ( x.BoostParameter, x.ConsumableType ));

			// Groups are keyed by both parameter and consumable type, so the same parameter with
			// different consumables stays separate. Aggregate folds left to right, so remainders
			// 10, 30 and 20 give the 30 one. ToArray runs the grouping only once.
			return
				grouping.Select(x => x.Count() >= 2 ? x.Aggregate(GetLater) : x.First())
						.ToArray();
		}
		
		/// <summary>
		/// ステータスブーストに使用可能な効果全てを返す
		/// </summary>
		public static IEnumerable<IBoost> GetAllBoosts(this SyncRepository repository)
		{
			// WA
			var wa = repository.WorldAbility.Item?.ToBoost();
			
			// Job
			var jobs = repository.Jobs
								 .Items
								 .OfType<IBoost>();
			
			// WAとJobを結合して返す
			return jobs.Concat(wa.SingletonOrEmpty());
		}

		/// <summary>
		/// With targetConsumableTypes null or empty, any boost job for code matches; otherwise its
		/// consumable type must also be in the array.
		/// </summary>
		internal static INotifyItemChangedItem<IBoost> GetBoostHolder(this SyncRepository repository,
																	  ParameterCode code,
																	  ConsumableType[] targetConsumableTypes = null)
		{
			// ステータスブーストのJob
			var jobHolder =
				repository.Jobs
						  .Where(j => j.Discriminator == JobType.Boost)
						  .GetItemHolder<Job, IBoost>(j =>
						   {
							   var boost = (IBoost)j;
							   return
								   (targetConsumableTypes?.Any() ?? false) ? boost.BoostParameter == code && targetConsumableTypes.Contains(boost.ConsumableType) :
								   boost.BoostParameter == code;
						   },
						   j => (IBoost)j);

			// Yields null when the world ability shows a different parameter, and GetLater then
			// falls back to the job boost.
			var worldAbilityHolder =
				repository.WorldAbility
						  .CachedSelect(x => x?.DisplayBoostParameterCode == code
					   ? x?.ToBoost()
					   : null);
			
			// 結合、残りが長い方を返す
			return jobHolder.Merge(worldAbilityHolder, GetLater);
		}

		/// <summary>
		/// True only when the boost carries a Job.
		/// </summary>
		public static bool IsJobBarrier(this IBoost boost) => boost.Job != null;
	}
}
