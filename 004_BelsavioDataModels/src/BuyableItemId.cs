/*
 * Abstract base for buyable item identifiers, with two concrete variants chosen by a
 * BuyableItemIdType discriminator. The static constructor registers the base with TypeRepository
 * as a merged base type that has no fields of its own and lists both subtypes. Callers that hold a
 * discriminator get the matching empty variant from New(disc).
 */
using System.Linq;
using UniModule.UnityTools;
using GeneratedCommon.Reflection;
using UniRx;
using Belsavio;
using GeneratedCommon;
using WelneLio.Commands.Exceptions;
using MinimumBridge.System;
using System.Threading.Tasks.Triggers;
using Bridge;
using MinimumBridge.System.Runtime;

namespace Belsavio.DataModels
{
	#region BuyableItemId
	public abstract class BuyableItemId : IRecordAccessor
	{
		public virtual BuyableItemIdType Discriminator { get { return default(BuyableItemIdType); } }

		public BuyableItemId() { }

		public BuyableItemId(BuyableItemId x)
			: this()
		{}

		/// <summary>
		/// Maps PointShop to BuyableItemIdPointShop. Any other value, including an unlisted one,
		/// falls through to BuyableItemIdSkuGroup.
		/// </summary>
		public static BuyableItemId New(BuyableItemIdType disc)
		{
			switch (disc)
			{
				case BuyableItemIdType.PointShop:
					return new BuyableItemIdPointShop();
				default:
					return new BuyableItemIdSkuGroup();
			}
		}

		static BuyableItemId()
		{
			// The field list is empty because the base has no fields. The subtype array names the
			// variants this base may resolve to.
			TypeRepository.Register(typeof(BuyableItemId), new MergedBaseTypeInfo(typeof(BuyableItemId), Enumerable.Empty<RecordFieldInfo>(), -1862243803, new[] { typeof(BuyableItemIdSkuGroup), typeof(BuyableItemIdPointShop) }, null));
		}

		/// <summary>
		/// An abstract class cannot be instantiated, so this parameterless factory returns null.
		/// </summary>
		static BuyableItemId New()
		{
			return null;
		}
		

		/// <summary>
		/// The switch has no cases because the base declares no fields, so any index gives null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
			}
			return null;
		}

		/// <summary>
		/// No index matches, so any value passed here is ignored.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
			}
		}
	}
	#endregion
	#region BuyableItemIdPointShop
	#endregion
	#region BuyableItemIdSkuGroup
	#endregion
}
