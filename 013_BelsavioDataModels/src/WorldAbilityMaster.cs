/*
 * Describes a world ability: its identity, display data, rarity, optional event, base abilities,
 * rank-range ability rewards, and the expedition destinations it applies to. GetAbilitiesFromRank
 * answers per-rank lookups from a 100-slot array that Reset builds on first use from
 * RankingAbilities. SetRepository stores the master repository and passes it to the nested ability
 * arrays. ExpeditionDestinationMaster needs the repository set before it is enumerated.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class WorldAbilityMaster
		: IRecordAccessor
		, IRecordNumberAccessor
		, IIdentifiable
		, IDependent<MasterRepository>
	{
		/// <summary>
		/// Ranks 1 through 100 are the only ones the per-rank cache can answer.
		/// </summary>
		public const int MaxEventRankCount = 100;

		/// <summary>
		/// A single shared empty array fills every uncovered rank, so those slots allocate nothing.
		/// </summary>
		private static readonly AbilityIndexedValue[] _emptyAbilities = new AbilityIndexedValue[0];

		/// <summary>
		/// Built lazily by Reset on first lookup and never rebuilt afterwards, so changing
		/// RankingAbilities after the first lookup does not change the results.
		/// </summary>
		private AbilityIndexedValue[][] _cacheRankingAbilities = null;
		protected MasterRepository _masters;

		/// <summary>
		/// Ranks are 1-based, so rank 1 reads slot 0 and rank 100 reads slot 99. A rank below 1 or
		/// above 100 throws IndexOutOfRangeException.
		/// </summary>
		public AbilityIndexedValue[] GetAbilitiesFromRank(int rank)
		{
			if (_cacheRankingAbilities == null) Reset();
			return _cacheRankingAbilities[rank - 1];
		}

		private void Reset()
		{
			// Every slot starts as the empty array, so ranks no reward covers return an empty
			// result instead of null.
			_cacheRankingAbilities = Enumerable.Range(1, MaxEventRankCount).Select(_ => _emptyAbilities).ToArray();
			if (RankingAbilities == null) return;

			// Each reward fills slots Top − 1 through Bottom − 1; Top 4 and Bottom 10, for
			// example, fill slots 3 to 9. Later entries overwrite earlier ones where ranges
			// overlap, and a range with Top greater than Bottom fills nothing. A Top below 1 or a
			// Bottom above 100 throws while building.
			foreach (var rankingAbility in RankingAbilities)
			{
				for (int rank = rankingAbility.Top; rank <= rankingAbility.Bottom; rank++)
				{
					_cacheRankingAbilities[rank - 1] = rankingAbility.Abilities;
				}
			}
		}

		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public int ImageId { get; set; }
		public int Rarity { get; set; }
		public int? EventId { get; set; }
		public AbilityIndexedValue[] Abilities { get; set; }
		public RankingEventRankingAbilityReward[] RankingAbilities { get; set; }
		public int[] ExpeditionDestinationMasterIds { get; set; }

		public WorldAbilityMaster() { }
		public WorldAbilityMaster(int id, string name, string description, int imageId, int rarity, int? eventId, AbilityIndexedValue[] abilities, RankingEventRankingAbilityReward[] rankingAbilities
			, int[] expeditionDestinationMasterIds)
		{
			this.Id = id;
			this.Name = name;
			this.Description = description;
			this.ImageId = imageId;
			this.Rarity = rarity;
			this.EventId = eventId;
			this.Abilities = abilities;
			this.RankingAbilities = rankingAbilities;
			this.ExpeditionDestinationMasterIds = expeditionDestinationMasterIds;
		}

		/// <summary>
		/// The flag is true for id, image_id, rarity and event_id, matching the indexes 0, 3, 4 and
		/// 5 handled by the numeric accessors.
		/// </summary>
		static WorldAbilityMaster()
		{
			TypeRepository.Register(typeof(WorldAbilityMaster), new ComplexTypeInfo(typeof(WorldAbilityMaster), new RecordFieldInfo[] {
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(string), "name", 1, false),
				new RecordFieldInfo(typeof(string), "description", 2, false),
				new RecordFieldInfo(typeof(int), "image_id", 3, true),
				new RecordFieldInfo(typeof(int), "rarity", 4, true),
				new RecordFieldInfo(typeof(int?), "event_id", 5, true),
				new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 6, false),
				new RecordFieldInfo(typeof(RankingEventRankingAbilityReward[]), "ranking_abilities", 7, false),
				new RecordFieldInfo(typeof(int[]), "expedition_destination_master_ids", 8, false),
			}, key: -149656106, factory: () => new WorldAbilityMaster()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return Name;
				case 2: return Description;
				case 3: return ImageId;
				case 4: return Rarity;
				case 5: return EventId;
				case 6: return Abilities;
				case 7: return RankingAbilities;
				case 8: return ExpeditionDestinationMasterIds;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 3: return ImageId;
				case 4: return Rarity;
				case 5: return EventId;

				default: return default(Number);
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Id = (int)value; break;
				case 1: this.Name = (string)value; break;
				case 2: this.Description = (string)value; break;
				case 3: this.ImageId = (int)value; break;
				case 4: this.Rarity = (int)value; break;
				case 5: this.EventId = (int?)value; break;
				case 6: this.Abilities = (AbilityIndexedValue[])value; break;
				case 7: this.RankingAbilities = (RankingEventRankingAbilityReward[])value; break;
				case 8: this.ExpeditionDestinationMasterIds = (int[])value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: this.Id = value; break;
				case 3: this.ImageId = value; break;
				case 4: this.Rarity = value; break;
				case 5: this.EventId = value; break;
			}
		}
		Identity IIdentifiable.Id => this.Id.ToIdentity();
		private MasterRepository MasterRepository => _masters;
		/// <summary>
		/// Only Abilities and RankingAbilities receive the repository;
		/// ExpeditionDestinationMasterIds are plain ints and are resolved on demand instead.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;


			if (Abilities != null) Abilities.SetRepository(repository);
			if (RankingAbilities != null) RankingAbilities.SetRepository(repository);
		}

		/// <summary>
		/// The lookup is lazy and runs again on each enumeration. It throws if
		/// ExpeditionDestinationMasterIds is null or if the repository was never set.
		/// </summary>
		public IEnumerable<ExpeditionDestinationMaster> ExpeditionDestinationMaster => ExpeditionDestinationMasterIds.Select(x => this.MasterRepository.GetExpeditionDestination(x));
	}
}
