/*
 * Turns a chosen sort key and direction into comparers for equipment, materials and enhancers.
 * ItemSort stores the key as an int and maps it, together with its direction, onto one of three
 * per-kind enums. ItemSortHelper holds tables that are built on first use and keyed by those enum
 * values cast to int, and AddComparables copies a table into a DictionaryInventory. Most comparers
 * compare their primary field in the chosen direction and then break ties on secondary fields
 * whose direction is fixed, so order among equal primary values does not flip with the direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio.DataModels
{
	public class ItemSort
	{
		public int Id { get; private set; }
		public bool IsDescending { get; private set; }

		public ItemSort(ItemSortType type, bool isDescending)
		{
			// Id holds the ItemSortType value as an int, and SortType casts it back.
			Id = (int)type;
			IsDescending = isDescending;
		}

		public ItemSortType SortType { get { return (ItemSortType)Id; } }

		/// <summary>
		/// Only GetOrder, Level, Rarity and Grade are valid for equipment. Any other key, including
		/// Id, throws InvalidOperationException.
		/// </summary>
		public ItemSortHelper.EquipmentSortType EquipmentSortType
		{
			get
			{
				switch (SortType)
				{
					case ItemSortType.GetOrder: return IsDescending ? ItemSortHelper.EquipmentSortType.DescendingGetOrder : ItemSortHelper.EquipmentSortType.AscendingGetOrder; 
					case ItemSortType.Level: return IsDescending ? ItemSortHelper.EquipmentSortType.DescendingLevel : ItemSortHelper.EquipmentSortType.AscendingLevel;
					case ItemSortType.Rarity: return IsDescending ? ItemSortHelper.EquipmentSortType.DescendingRarity : ItemSortHelper.EquipmentSortType.AscendingRarity;
					case ItemSortType.Grade: return IsDescending ? ItemSortHelper.EquipmentSortType.DescendingGrade : ItemSortHelper.EquipmentSortType.AscendingGrade;
					default: throw new InvalidOperationException("key = " + SortType + " : ありえないキータイプ");
				}
			}
		}

		/// <summary>
		/// Materials accept Id, Grade and NumberOfPossesion, and GetOrder, Level and Rarity throw
		/// here. The enhancer mapping below accepts the same three keys.
		/// </summary>
		public ItemSortHelper.MaterialSortType MaterialSortType
		{
			get
			{
				switch (SortType)
				{
					case ItemSortType.Id: return IsDescending ? ItemSortHelper.MaterialSortType.DescendingId : ItemSortHelper.MaterialSortType.AscendingId;
					case ItemSortType.Grade: return IsDescending ? ItemSortHelper.MaterialSortType.DescendingGrade : ItemSortHelper.MaterialSortType.AscendingGrade;
					case ItemSortType.NumberOfPossesion: return IsDescending ? ItemSortHelper.MaterialSortType.DescendingNumberOfPossesion : ItemSortHelper.MaterialSortType.AscendingNumberOfPossesion;
					default: throw new InvalidOperationException("key = " + SortType + " : ありえないキータイプ");
				}
			}
		}

		public ItemSortHelper.EnhancerSortType EnhancerSortType
		{
			get
			{
				switch (SortType)
				{
					case ItemSortType.Id: return IsDescending ? ItemSortHelper.EnhancerSortType.DescendingId : ItemSortHelper.EnhancerSortType.AscendingId;
					case ItemSortType.Grade: return IsDescending ? ItemSortHelper.EnhancerSortType.DescendingGrade : ItemSortHelper.EnhancerSortType.AscendingGrade;
					case ItemSortType.NumberOfPossesion: return IsDescending ? ItemSortHelper.EnhancerSortType.DescendingNumberOfPossesion : ItemSortHelper.EnhancerSortType.AscendingNumberOfPossesion;
					default: throw new InvalidOperationException("key = " + SortType + " : ありえないソートタイプ");
				}
			}
		}
	}

	public static class ItemSortHelper
	{
		#region Comparer

		#region Order

		public static int AscendingOrder<T>(T x, T y) where T : IComparable { return x.CompareTo(y); }
		/// <summary>
		/// Swapping the operands reverses the order.
		/// </summary>
		public static int DescendingOrder<T>(T x, T y) where T : IComparable { return y.CompareTo(x); }

		static int Order<T>(T x, T y, bool isDescending) where T : IComparable { return isDescending ? DescendingOrder(x, y) : AscendingOrder(x, y); }

		/// <summary>
		/// Compares Id.Value only, with no tie-breaker.
		/// </summary>
		static int IdComparer(IIdentifiable x, IIdentifiable y, bool isDecsending) { return Order(x.Id.Value, y.Id.Value, isDecsending); }

		static int GradeComparer(IGradeStackable x, IGradeStackable y, bool isDecsending)
		{
			int result = Order(x.Grade, y.Grade, isDecsending);
			// Ties fall to MasterId ascending, whatever the chosen direction.
			return (result != 0) ? result : AscendingOrder(x.MasterId, y.MasterId);
		}

		static int NumberOfPossesionComparer(IStackable x, IStackable y, bool isDecsending)
		{
			int result = Order(x.Quantity, y.Quantity, isDecsending);
			// Ties fall to Id.AsInt() ascending, so equal quantities keep the same id order in
			// both directions.
			return (result != 0) ? result : AscendingOrder(x.Id.AsInt(), y.Id.AsInt());
		}

		#endregion

		private static Dictionary<int, IComparer<Equipment>> _equipmentComparerTable = null;
		public static Dictionary<int, IComparer<Equipment>> EquipmentComparerTable
		{
			get
			{
				// Built on first access and cached in the static field, so later reads share one
				// dictionary. Keys are EquipmentSortType values cast to int, matching what
				// ItemSort.EquipmentSortType returns.
				return _equipmentComparerTable ?? (_equipmentComparerTable = new Dictionary<int, IComparer<Equipment>>()
				{
					{ (int)EquipmentSortType.AscendingGetOrder, new DelegateComparer<Equipment>((x, y) => GetOrderComparer(x, y, false)) },
					{ (int)EquipmentSortType.DescendingGetOrder, new DelegateComparer<Equipment>((x, y) => GetOrderComparer(x, y, true)) },
					{ (int)EquipmentSortType.AscendingLevel, new DelegateComparer<Equipment>((x, y) => RequiredLevelComparer(x.EquipmentMaster, y.EquipmentMaster, false)) },
					{ (int)EquipmentSortType.DescendingLevel, new DelegateComparer<Equipment>((x, y) => RequiredLevelComparer(x.EquipmentMaster, y.EquipmentMaster, true)) },
					{ (int)EquipmentSortType.AscendingRarity, new DelegateComparer<Equipment>((x, y) => RarityComparer(x.EquipmentMaster, y.EquipmentMaster, false)) },
					{ (int)EquipmentSortType.DescendingRarity, new DelegateComparer<Equipment>((x, y) => RarityComparer(x.EquipmentMaster, y.EquipmentMaster, true)) },
					{ (int)EquipmentSortType.AscendingGrade, new DelegateComparer<Equipment>((x, y) => GradeComparer(x, y, false)) },
					{ (int)EquipmentSortType.DescendingGrade, new DelegateComparer<Equipment>((x, y) => GradeComparer(x, y, true)) }
				});
			}
		}

		internal static int GetOrderComparer(Equipment x, Equipment y, bool isDecsending)
		{
			int result;
			result = IdComparer(x, y, isDecsending);
			// Ties fall to MasterId descending in both directions.
			return (result != 0) ? result : DescendingOrder(x.MasterId, y.MasterId);
		}

		/// <summary>
		/// Compares RequiredLevel in the chosen direction, then Order descending, then Id
		/// descending. For example, two items at level 10 with Order 3 and 5 put the Order 5 item
		/// first, whether ascending or descending.
		/// </summary>
		public static int RequiredLevelComparer(EquipmentMaster x, EquipmentMaster y, bool isDecsending)
		{
			int result;
			result = Order(x.RequiredLevel, y.RequiredLevel, isDecsending);
			if (result != 0) return result;
			result = DescendingOrder(x.Order, y.Order);
			return (result != 0) ? result : DescendingOrder(x.Id, y.Id);
		}

		public static int RarityComparer(EquipmentMaster x, EquipmentMaster y, bool isDecsending)
		{
			int result;
			result = Order(x.Rarity, y.Rarity, isDecsending);
			// Rarity ties are broken by Id, highest first, in both directions.
			return (result != 0) ? result : DescendingOrder(x.Id, y.Id);
		}

		internal static int GradeComparer(Equipment x, Equipment y, bool isDecsending)
		{
			int result;
			result = Order(x.Grade, y.Grade, isDecsending);
			// Unlike the interface-based GradeComparer, this overload breaks ties by MasterId
			// descending.
			return (result != 0) ? result : DescendingOrder(x.MasterId, y.MasterId);
		}

		private static Dictionary<int, IComparer<Material>> _materialComparerTable = null;
		public static Dictionary<int, IComparer<Material>> MaterialComparerTable
		{
			get
			{
				return _materialComparerTable ?? (_materialComparerTable = new Dictionary<int, IComparer<Material>>()
				{
					{ (int)MaterialSortType.AscendingId, new DelegateComparer<Material>((x, y) => IdComparer(x.MaterialMaster, y.MaterialMaster, false)) },
					{ (int)MaterialSortType.DescendingId, new DelegateComparer<Material>((x, y) => IdComparer(x.MaterialMaster, y.MaterialMaster, true)) },
					{ (int)MaterialSortType.AscendingGrade, new DelegateComparer<Material>((x, y) => DisplayGradeComparer(x.MaterialMaster, y.MaterialMaster, false)) },
					{ (int)MaterialSortType.DescendingGrade, new DelegateComparer<Material>((x, y) => DisplayGradeComparer(x.MaterialMaster, y.MaterialMaster, true)) },
					{ (int)MaterialSortType.AscendingNumberOfPossesion, new DelegateComparer<Material>((x, y) => NumberOfPossesionComparer(x, y, false)) },
					{ (int)MaterialSortType.DescendingNumberOfPossesion, new DelegateComparer<Material>((x, y) => NumberOfPossesionComparer(x, y, true)) }					
				});
			}
		}

		internal static int IdComparer(MaterialMaster x, MaterialMaster y, bool isDecsending)
		{
			// Unlike the other comparers, both the Order field and the Id tie-breaker follow the
			// chosen direction.
			int result = Order(x.Order, y.Order, isDecsending);
			return (result != 0) ? result : Order(x.Id, y.Id, isDecsending);
		}

		internal static int DisplayGradeComparer(MaterialMaster x, MaterialMaster y, bool isDecsending)
		{
			int result = Order(x.DisplayGrade, y.DisplayGrade, isDecsending);
			// Ties use the ascending Order-then-Id order, whatever the grade direction.
			return (result != 0) ? result : IdComparer(x, y, false);
		}

		internal static int NumberOfPossesionComparer(Material x, Material y, bool isDecsending)
		{
			int result = Order(x.Quantity, y.Quantity, isDecsending);
			// For example, two stacks of 5 with Order 1 and Order 2 put Order 1 first, even when
			// sorting descending.
			return (result != 0) ? result : IdComparer(x.MaterialMaster, y.MaterialMaster, false);
		}

		private static Dictionary<int, IComparer<Enhancer>> _enhancerComparerTable = null;
		public static Dictionary<int, IComparer<Enhancer>> EnhancerComparerTable
		{
			get
			{
				// Same lazy, cached pattern as the equipment table, keyed by EnhancerSortType
				// values. The lambdas pass Enhancer items straight to the overloads that accept
				// them.
				return _enhancerComparerTable ?? (_enhancerComparerTable = new Dictionary<int, IComparer<Enhancer>>()
				{
					{ (int)EnhancerSortType.AscendingId, new DelegateComparer<Enhancer>((x, y) => IdComparer(x, y, false)) },
					{ (int)EnhancerSortType.DescendingId, new DelegateComparer<Enhancer>((x, y) => IdComparer(x, y, true)) },
					{ (int)EnhancerSortType.AscendingGrade, new DelegateComparer<Enhancer>((x, y) => GradeComparer(x, y, false)) },
					{ (int)EnhancerSortType.DescendingGrade, new DelegateComparer<Enhancer>((x, y) => GradeComparer(x, y, true)) },
					{ (int)EnhancerSortType.AscendingNumberOfPossesion, new DelegateComparer<Enhancer>((x, y) => NumberOfPossesionComparer(x, y, false)) },
					{ (int)EnhancerSortType.DescendingNumberOfPossesion, new DelegateComparer<Enhancer>((x, y) => NumberOfPossesionComparer(x, y, true)) }
				});
			}
		}

		public static System.Collections.Generic.IComparer<ChatGroup> ChatGroupComparer
		{
			get
			{
				// A new comparer is created on every read rather than cached. It orders by Type
				// and then by Id, ascending only.
				return new DelegateComparer<ChatGroup>((x, y) =>
				{
					var r = x.Type.CompareTo(y.Type);
					if (r != 0) return r;
					return x.Id.CompareTo(y.Id);
				});
			}
		}

		#endregion

		/// <summary>
		/// Members take implicit values from 0 in declaration order, and those ints are the table
		/// keys.
		/// </summary>
		public enum EquipmentSortType
		{
			AscendingGetOrder,
			DescendingGetOrder,
			AscendingLevel,
			DescendingLevel,
			AscendingRarity,
			DescendingRarity,
			AscendingGrade,
			DescendingGrade
		}

		public enum MaterialSortType
		{
			AscendingId,
			DescendingId,
			AscendingGrade,
			DescendingGrade,
			AscendingNumberOfPossesion,
			DescendingNumberOfPossesion
		}

		public enum EnhancerSortType
		{
			AscendingId,
			DescendingId,
			AscendingGrade,
			DescendingGrade,
			AscendingNumberOfPossesion,
			DescendingNumberOfPossesion
		}
	}

	public static class ItemSortHelperExtensions
	{
		/// <summary>
		/// Registers every table entry with the inventory under the same int key, so the
		/// inventory's keys line up with the per-kind sort enums.
		/// </summary>
		public static void AddComparables<T>(this DictionaryInventory<T> inventory, Dictionary<int, System.Collections.Generic.IComparer<T>> _comparerTable) where T : IIdentifiable
		{
			foreach (var pair in _comparerTable)
				inventory.AddComparable(pair.Key, pair.Value);
		}
	}
}
