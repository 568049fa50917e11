/*
 * Holds an expedition result as an index-addressable record registered for serialization, with
 * repositories injected through SetRepository and passed on to its nested arrays. The extension
 * GetExpeditionAbilityDifferences combines three inputs: the destination master's ability tiers,
 * the abilities recorded on the result and the city's abilities. From these it produces the
 * ability differences that are not hidden. The master repository is needed for the destination
 * master and the sync repository for CityAbility, so both must be set before that extension is
 * called.
 */
using System;
using WelneLio.Inventories;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	/// <summary>
	/// 遠征結果。
	/// <para>Name: ExpeditionResults</para>
	/// </summary>
	public partial class ExpeditionResult : IExpeditionResult
	{
		/// <summary>
		/// Reads through the sync repository, so it can only be used after SetRepository has run.
		/// </summary>
		public CityAbility CityAbility => this._inventories.CityAbility;
	}

	public static class ExpeditionResultExtensions
	{

		#region 拡張強化差分

		/// <summary>
		/// Builds one source per destination tier, in master order, behind a fixed empty source
		/// with a required count of 0. It hands them all to ExtractExpeditionAbilityDifferences
		/// with an accept-all filter and the city's abilities.
		/// </summary>
		public static IEnumerable<ExpeditionAbilityDifference> GetExpeditionAbilityDifferences(
			this IExpeditionResult result)
		{
			var resultDestinationAbilityExtended = result.ExpeditionDestinationMaster.Abilities
				.EmptyIfNull()
				.Select(x =>
				{
					// この強化量の権限スキルは、成功した場合に獲得できたかどうか
					var acquired = !result.Abilities.EmptyIfNull().Any(acquiredAbility => acquiredAbility.RequiredCollectionCount == x.RequiredCollectionCount);
					// The flag is true when none of the result's abilities shares this tier's
					// required collection count. With tiers of 3 and 5 and a result holding a
					// count-3 ability, tier 3 gets false and tier 5 gets true.
					return new ExpeditionAbilitySource(x.Abilities, x.RequiredCollectionCount, acquired);
				});

			// 固定として加えるソース
			var head = EnumerableEx.Singleton(new ExpeditionAbilitySource(Enumerable.Empty<AbilityIndexedValue>(), 0, false));

			// 非表示値の能力をここで除外する
			var diffs = head.Concat(resultDestinationAbilityExtended)
				.ExtractExpeditionAbilityDifferences(
					x => true,
					result.CityAbility)
				.Where(diff => !diff.IsHideen);

			// The hidden-value filter is deferred and runs when the caller enumerates, but the
			// destination master and CityAbility are read at call time.
			return diffs;
		}

		#endregion
	}

	public partial class ExpeditionResult : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
	{
		public int Id { get; set; }
		public int DestinationMasterId { get; set; }
		public DateTimeOffset EndDate { get; set; }
		public string Body { get; set; }
		public bool? IsGreatSuccess { get; set; }
		public RewardPlan[] Rewards { get; set; }
		public int OwnerUserId { get; set; }
		public UserOutline[] UserOutlines { get; set; }
		public ExpeditionValiantInfo[] ValiantInfos { get; set; }
		public ExpeditionAbility[] Abilities { get; set; }

		public ExpeditionResult()
		{
		}

		public ExpeditionResult(int id, int destinationMasterId, DateTimeOffset endDate, string body, bool? isGreatSuccess, RewardPlan[] rewards, int ownerUserId, UserOutline[] userOutlines, ExpeditionValiantInfo[] valiantInfos, ExpeditionAbility[] abilities)
		{
			Id = id;
			DestinationMasterId = destinationMasterId;
			EndDate = endDate;
			Body = body;
			IsGreatSuccess = isGreatSuccess;
			Rewards = rewards;
			OwnerUserId = ownerUserId;
			UserOutlines = userOutlines;
			ValiantInfos = valiantInfos;
			Abilities = abilities;
		}

		static ExpeditionResult()
		{
			// Field indexes here must stay in step with the switch cases below.
			TypeRepository.Register(typeof(ExpeditionResult), new ComplexTypeInfo(typeof(ExpeditionResult), new[]
			{
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(int), "destination_master_id", 1, true),
				new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 2, false),
				new RecordFieldInfo(typeof(string), "body", 3, false),
				new RecordFieldInfo(typeof(bool?), "is_great_success", 4, true),
				new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 5, false),
				new RecordFieldInfo(typeof(int), "owner_user_id", 6, true),
				new RecordFieldInfo(typeof(UserOutline[]), "user_outlines", 7, false),
				new RecordFieldInfo(typeof(ExpeditionValiantInfo[]), "valiant_infos", 8, false),
				new RecordFieldInfo(typeof(ExpeditionAbility[]), "abilities", 9, false),
			}, 1471742619, () => new ExpeditionResult(), (Func<object, IRecordAccessor>)null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return DestinationMasterId;
				case 2: return EndDate;
				case 3: return Body;
				case 4: return IsGreatSuccess;
				case 5: return Rewards;
				case 6: return OwnerUserId;
				case 7: return UserOutlines;
				case 8: return ValiantInfos;
				case 9: return Abilities;
				default: return null;
			}
		}

		/// <summary>
		/// Numeric access covers id, destination, the nullable great-success flag and owner; the
		/// date, body, arrays and any other index yield default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (Number)Id;
				case 1: return (Number)DestinationMasterId;
				case 4: return (Number)IsGreatSuccess;
				case 6: return (Number)OwnerUserId;
				default: return default(Number);
			}
		}

		/// <summary>
		/// Unknown indexes are ignored; a value of the wrong type makes the cast throw.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: DestinationMasterId = (int)value; break;
				case 2: EndDate = (DateTimeOffset)value; break;
				case 3: Body = (string)value; break;
				case 4: IsGreatSuccess = (bool?)value; break;
				case 5: Rewards = (RewardPlan[])value; break;
				case 6: OwnerUserId = (int)value; break;
				case 7: UserOutlines = (UserOutline[])value; break;
				case 8: ValiantInfos = (ExpeditionValiantInfo[])value; break;
				case 9: Abilities = (ExpeditionAbility[])value; break;
			}
		}

		/// <summary>
		/// Mirrors GetNumber's indexes 0, 1, 4 and 6; others are ignored.
		/// </summary>
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
				case 1: DestinationMasterId = (int)value; break;
				case 4: IsGreatSuccess = (bool?)value; break;
				case 6: OwnerUserId = (int)value; break;
			}
		}

		Identity IIdentifiable.Id => this.Id.ToIdentity();
	}

	#region load & save

	public partial class ExpeditionResult : IDependent<SyncRepository>, IDependent<MasterRepository>
	{
		protected SyncRepository _inventories;

		/// <summary>
		/// Only UserOutlines takes the sync repository; a null array is skipped.
		/// </summary>
		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;

			if (UserOutlines != null)
				UserOutlines.SetRepository(repository);
		}

		protected MasterRepository _masters;
		private MasterRepository MasterRepository => this._masters;

		/// <summary>
		/// Passes the master repository to every non-null nested array so their own master lookups
		/// work.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;

			if (Rewards != null)
				Rewards.SetRepository(repository);
			if (UserOutlines != null)
				UserOutlines.SetRepository(repository);
			if (ValiantInfos != null)
				ValiantInfos.SetRepository(repository);
			if (Abilities != null)
				Abilities.SetRepository(repository);
		}
	}
	#endregion

	#region マスタ取得系

	public partial class ExpeditionResult
	{
		public ExpeditionDestinationMaster ExpeditionDestinationMaster
		{
			// Resolved from DestinationMasterId on every read through the master repository field,
			// so that repository has to be set first.
			get { return this.MasterRepository.GetExpeditionDestination(this.DestinationMasterId); }
		}

	}
	#endregion

}
