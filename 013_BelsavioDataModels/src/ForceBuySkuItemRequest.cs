/*
 * Request record carrying a game SKU id and a SKU group id, both ints registered at indices 0 and
 * 1. Every accessor handles those same two indices, so each value can be read or written as an
 * object or as a Number. Any other index reads as null or a default Number and is ignored on
 * write.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class ForceBuySkuItemRequest : IRecordAccessor, IRecordNumberAccessor
	{
		public int GameSkuId {
			get;
			set;
		}

		public int SkuGroupId {
			get;
			set;
		}

		public ForceBuySkuItemRequest()
		{
		}

		public ForceBuySkuItemRequest(
			int gameSkuId,
			int skuGroupId)
		{
			GameSkuId = gameSkuId;
			SkuGroupId = skuGroupId;
		}

		static ForceBuySkuItemRequest()
		{
			Type recordType = typeof(ForceBuySkuItemRequest);
			TypeRepository.Register(recordType, new ComplexTypeInfo(typeof(ForceBuySkuItemRequest), new[]{new RecordFieldInfo(typeof(int), "game_sku_id", 0, true),new RecordFieldInfo(typeof(int), "sku_group_id", 1, true)}, 530497807, () => new ForceBuySkuItemRequest(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return GameSkuId;
			case 1:
				return SkuGroupId;
			default:
				return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			case 0:
				return (int)(GameSkuId);
			case 1:
				return (int)(SkuGroupId);
			default:
				return new Serialization.Number();
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				// The value must be a boxed int; a boxed long or short throws
				// InvalidCastException, and null throws NullReferenceException.
				GameSkuId = (int)(value);
				break;
			case 1:
				SkuGroupId = (int)(value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch (index)
			{
			case 0:
				// The Number-to-int conversion is used here, so this path does not depend on the
				// value's boxed type as Set does.
				GameSkuId = (int)(value);
				break;
			case 1:
				SkuGroupId = (int)(value);
				break;
			}
		}
	}
}
