/*
 * Carries an array of PointShopItem records, registered with TypeRepository as field "items" at
 * index 0 and reached by Get and Set through that index. Items are deep-cloned on construction.
 * The response takes both a MasterRepository and a SyncRepository, keeps each in its own field and
 * hands each one to the items, so callers set both for the items to receive both.
 */
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetPointShopItemsResponse : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
	{
		protected MasterRepository _masters;
		protected SyncRepository _inventories;

		public PointShopItem[] Items{ get; set;}

		public GetPointShopItemsResponse () {}
		/// <summary>
		/// A null sequence leaves Items null. Otherwise Items is a new array of clones in the
		/// input's order.
		/// </summary>
		public GetPointShopItemsResponse (System.Collections.Generic.IEnumerable<PointShopItem> items)
		{
			if (items != null)
			Items = items.Select (a => a.DeepClone ()).ToArray ();
		}
		public GetPointShopItemsResponse (GetPointShopItemsResponse x)
		: this (x.Items)
		{}

		static GetPointShopItemsResponse ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetPointShopItemsResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetPointShopItemsResponse),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(PointShopItem[]), "items", 0),
				},
				1572863158,
				New,
				null
			));
		}
		static GetPointShopItemsResponse New ()
		{
			return new GetPointShopItemsResponse ();
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Items;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Items = (PointShopItem[])value; break;
			}
		}
		void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			if (Items != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Items, repository);
		}
		/// <summary>
		/// Items assigned after this call don't get the repository unless it is set again.
		/// </summary>
		void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			_inventories = repository;
			if (Items != null) GeneratedCommon.Dependency.DependentExtensions.SetRepository(Items, repository);
		}
	}
}
