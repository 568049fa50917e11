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
	/// <summary>
	/// Abstract base for a buyable item identifier. Concrete instances are chosen by Discriminator,
	/// and the base itself carries no fields.
	/// </summary>
	public abstract class BuyableItemId : IRecordAccessor
	{
		public virtual BuyableItemIdType Discriminator { get { return default(BuyableItemIdType); } }

		public BuyableItemId() { }

		public BuyableItemId(BuyableItemId x)
			: this()
		{}

		/// <summary>
		/// Only PointShop maps to its own subclass. Every other discriminator value, including any
		/// value added later, falls through to the SkuGroup subclass.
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
			// Registers the base with an empty field list and both subclasses. The subclass list
			// must stay in step with the switch in New(BuyableItemIdType).
			TypeRepository.Register(typeof(BuyableItemId), new MergedBaseTypeInfo(typeof(BuyableItemId), Enumerable.Empty<RecordFieldInfo>(), -1862243803, new[] { typeof(BuyableItemIdSkuGroup), typeof(BuyableItemIdPointShop) }, null));
		}

		/// <summary>
		/// The parameterless factory returns null because the abstract base cannot be instantiated.
		/// Concrete records come from the subclass factories.
		/// </summary>
		static BuyableItemId New()
		{
			return null;
		}
		

		/// <summary>
		/// The base has no fields, so every index reads as null.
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
		/// The base has no fields, so writes to any index are ignored.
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
	public class BuyableItemIdPointShop : BuyableItemId, IRecordAccessor
	{
		public override BuyableItemIdType Discriminator { get { return BuyableItemIdType.PointShop; } }
		public int Id { get; set; }

		public BuyableItemIdPointShop()
		{ }

		public BuyableItemIdPointShop(int id)
		{
			Id = id;
		}

		public BuyableItemIdPointShop(BuyableItemIdPointShop x)
			: this(x.Id)
		{}
		

		static BuyableItemIdPointShop New()
		{
			return new BuyableItemIdPointShop();
		}

		static BuyableItemIdPointShop()
		{
			// Field index 0 ("id") must match the Get/Set switches below. The trailing 2 is this
			// subtype's tag within the merged base type.
			TypeRepository.Register(typeof(BuyableItemIdPointShop), new MergedChildTypeInfo(typeof(BuyableItemIdPointShop), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "id", 0) }, -56368216, New, (int?)2, null));
		}
		object IRecordAccessor.Get(int index)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
				case 0: return Id;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
			case 0:
					// The cast throws if the value is not a boxed int, and a null value throws
					// too.
					Id = (int)value;
				break;
			}
		}
	}
	#endregion
	#region BuyableItemIdSkuGroup
	public class BuyableItemIdSkuGroup : BuyableItemId, IRecordAccessor
	{
		public override BuyableItemIdType Discriminator { get { return BuyableItemIdType.SkuGroup; } }
		public int Id { get; set; }

		public BuyableItemIdSkuGroup()
		{ }

		public BuyableItemIdSkuGroup(int id)
		{
			Id = id;
		}

		public BuyableItemIdSkuGroup(BuyableItemIdSkuGroup x)
			: this(x.Id)
		{}
		

		static BuyableItemIdSkuGroup New()
		{
			return new BuyableItemIdSkuGroup();
		}

		static BuyableItemIdSkuGroup()
		{
			// Same layout as the PointShop variant, but with tag 1. Keep the two tags distinct.
			TypeRepository.Register(typeof(BuyableItemIdSkuGroup), new MergedChildTypeInfo(typeof(BuyableItemIdSkuGroup), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "id", 0) }, 578625535, New, (int?)1, null));
		}
		object IRecordAccessor.Get(int index)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
				case 0: return Id;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			int fieldIndex = index;
			switch (fieldIndex)
			{
			case 0:
					Id = (int)value;
				break;
			}
		}
	}
	#endregion
}
