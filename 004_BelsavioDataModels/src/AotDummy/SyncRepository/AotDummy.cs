/*
 * Builds and at once discards one empty dictionary keyed by int for each listed data-model type,
 * and another keyed by int whose values are IComparer of that type. Nothing is stored or returned,
 * because the one public method only hands each new instance to a private sink that ignores it. As
 * a result, each of these closed generic types is named in executable code, so a compiler that
 * works ahead of time sees those instantiations. Adding a model type here means adding its pair of
 * lines.
 */
using Belsavio;
using Belsavio.DataModels;
using WelneLio;

namespace AotDummy.SyncRepository
{
	/// <summary>
	/// Has no fields, so it keeps no state between calls; all members are static, and an instance
	/// made through the implicit constructor has nothing to offer.
	/// </summary>
	public class AotDummy
	{
		/// <summary>
		/// Makes 82 calls, two per listed type. Each call allocates a new empty Dictionary that
		/// becomes unreachable once the sink returns. Calling this again repeats every allocation,
		/// and the order of the calls does not matter because none depends on another.
		/// </summary>
		public static void Dummy()
		{
			// Each type appears as a pair: first the dictionary from int to the type itself, then
			// the one from int to IComparer of that type. A new type should get both lines to keep
			// the pattern the rest of the list follows.
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.User>());
			// IComparer of T is an interface, so this dictionary's value type is a reference type
			// whatever T is. It is still a closed generic type separate from the one on the line
			// above.
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.User>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.World>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.World>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Position>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Position>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Job>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Job>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.RecoverableValueSet>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.RecoverableValueSet>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.BuildingOutline>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.BuildingOutline>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.AbilityLearning>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.AbilityLearning>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Soldier>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Soldier>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Soldier>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Soldier>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Valiant>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Valiant>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Consumable>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Consumable>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Material>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Material>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Equipment>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Equipment>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.InventoryCapacity>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.InventoryCapacity>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Enhancer>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Enhancer>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.TreasureBox>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.TreasureBox>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.ParameterIndexedValue>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.ParameterIndexedValue>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.MainQuest>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.MainQuest>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.FirstSituationInfo>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.FirstSituationInfo>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.RankingEventOutline>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.RankingEventOutline>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.RecommendedSkuItem>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.RecommendedSkuItem>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Reinforcement>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Reinforcement>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Notification>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Notification>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Badge>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Badge>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.ChatGroup>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.ChatGroup>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.AnnouncementInfo>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.AnnouncementInfo>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.UserOutline>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.UserOutline>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.WarEvent>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.WarEvent>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.WorldAbility>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.WorldAbility>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.CityWalkerReadInfo>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.CityWalkerReadInfo>>());
			// bool is a value type, and .NET generates separate code for generic instantiations
			// over value types rather than sharing the code used for reference types. A dictionary
			// of bool therefore needs its own line and is not covered by the reference-typed ones.
			Dummy(new System.Collections.Generic.Dictionary<int, bool>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<bool>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.PaymentInfo>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.PaymentInfo>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.CityBonusSneaker>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.CityBonusSneaker>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.Bookmark>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.Bookmark>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.InventoryCapacity>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.InventoryCapacity>>());
			// int is also a value type, giving Dictionary of int to int and of int to IComparer of
			// int. Here both type arguments are value types except where the comparer interface
			// stands in the value slot.
			Dummy(new System.Collections.Generic.Dictionary<int, int>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<int>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.AcquiredLoginBonus>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.AcquiredLoginBonus>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.UpdateScheduleInfo>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.UpdateScheduleInfo>>());
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.SocialOption>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.SocialOption>>());
			Dummy(new System.Collections.Generic.Dictionary<int, int>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<int>>());
			// The list ends with this pair, but a new type can go anywhere in it, since each line
			// is a separate call with no effect on the others.
			Dummy(new System.Collections.Generic.Dictionary<int, Belsavio.DataModels.DailyBarrierInfo>());
			Dummy(new System.Collections.Generic.Dictionary<int, System.Collections.Generic.IComparer<Belsavio.DataModels.DailyBarrierInfo>>());
		}
		
		/// <summary>
		/// Every call above resolves to this overload, because the parameterless Dummy cannot take
		/// an argument and any dictionary converts implicitly to object. The empty body drops the
		/// argument, so no reference to it outlives the call.
		/// </summary>
		static void Dummy(object x)
		{
		}
	}
}
