/*
 * Carries one sync change, an add, update or removal, holding either a cloned item or just an
 * integer id. It also serves as an inventory change argument by mapping its action and identity
 * onto the inventory types. A static constructor registers its three fields with TypeRepository by
 * index, and the IRecordAccessor switch reads and writes by those same indices. Repository
 * injection is passed on to the held item, and the static helper class builds instances without
 * cloning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class SyncDifference<T> : IInventoryItemChangedArg<T>, IRecordAccessor, IDependent<MasterRepository>,
		IDependent<SyncRepository>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		/// <summary>
		/// The collection views are always null; consumers read the single Item or Id instead.
		/// </summary>
		IEnumerable<T> IInventoryItemChangedArg<T>.NewItems => null;
		IEnumerable<T> IInventoryItemChangedArg<T>.OldItems => null;
		IEnumerable<T> IInventoryItemChangedArg<T>.AllItems => null;

		/// <summary>
		/// Update and Remove map directly; every other action, including Add, is reported as Add.
		/// </summary>
		InventoryItemChangedAction IInventoryItemChangedArg<T>.Action =>
			Action == SyncAction.Update
				? InventoryItemChangedAction.Update
				: (Action == SyncAction.Remove ? InventoryItemChangedAction.Remove : InventoryItemChangedAction.Add);

		/// <summary>
		/// An identifiable item's own Id wins; otherwise the integer Id is converted, which is the
		/// case for id-only removals.
		/// </summary>
		Identity IInventoryItemChangedArg<T>.Id => (Item as IIdentifiable)?.Id ?? (Identity)Id;


		public SyncAction Action { get; set; }
		public T Item { get; set; }
		public int? Id { get; set; }

		public SyncDifference() { }

		/// <summary>
		/// Deep-clones the item, so later changes to the caller's object do not alter the
		/// difference.
		/// </summary>
		public SyncDifference(SyncAction action, T item, int? id)
		{
			Action = action;
			if (item != null) Item = item.DeepClone();
			Id = id;
		}

		/// <summary>
		/// Routes through the main constructor, so the copy clones the item again instead of
		/// sharing it.
		/// </summary>
		public SyncDifference(SyncDifference<T> x) : this(x.Action, x.Item, x.Id) { }

		static SyncDifference()
		{
			// The indices 0, 1 and 2 here must match the cases in Get and Set.
			TypeRepository.Register(
				typeof(SyncDifference<T>),
				new ComplexTypeInfo(typeof(SyncDifference<T>),
					new[]
					{
						new RecordFieldInfo(typeof(SyncAction), "action", 0),
						new RecordFieldInfo(typeof(T), "item", 1),
						new RecordFieldInfo(typeof(int?), "id", 2)
					},
					-173397726,
					New,
					null));
		}

		private static SyncDifference<T> New() => new SyncDifference<T>();
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return Action;
				case 1:
					return Item;
				case 2:
					return Id;
				// Unknown indices read as null, and Set ignores them.
				default:
					return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Action = (SyncAction)value;
					break;
				case 1:
					Item = (T)value;
					break;
				case 2:
					Id = (int?)value;
					break;
			}
		}

		/// <summary>
		/// Forwards the repository so the held item can resolve its own references; a null item is
		/// skipped.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Item != null) Item.SetRepository(repository);
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Item != null) Item.SetRepository(repository);
		}
	}

	public static class SyncDifference
	{
		/// <summary>
		/// Unlike the constructor, these factories store the item by reference without cloning.
		/// </summary>
		public static SyncDifference<T> Add<T>(T item) => new SyncDifference<T>
		{
			Action = SyncAction.Add,
			Item = item
		};

		public static SyncDifference<T> Update<T>(T item) => new SyncDifference<T>
		{
			Action = SyncAction.Update,
			Item = item,
		};

		public static IEnumerable<SyncDifference<T>> Update<T>(IEnumerable<T> items) => items.Select(Update);

		public static SyncDifference<T> Remove<T>(T item) => new SyncDifference<T>
		{
			Action = SyncAction.Remove,
			Item = item
		};

		/// <summary>
		/// Items with an integer Id become id-only removals; the others carry the whole item.
		/// </summary>
		public static IEnumerable<SyncDifference<T>> Remove<T>(IEnumerable<T> items) where T : IIdentifiable
			=> items.Select(x => x.Id.IsInt() ? Remove<T>(x.Id.AsInt()) : Remove<T>(x));

		public static SyncDifference<T> Remove<T>(int id) => new SyncDifference<T>
		{
			Action = SyncAction.Remove,
			Id = id,
		};
	}
}
