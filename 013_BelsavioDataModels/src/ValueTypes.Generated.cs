/*
 * Describes the item-use option for a valiant metamorphose as an ItemUseOption subtype with
 * Discriminator ItemUseOptionType.ValiantMetamorphose. It adds a valiant id and a template id to
 * the inherited item master id. The static constructor registers the three-field layout with
 * TypeRepository, and the explicit accessors read and write those fields by index for the
 * serializer.
 */
using System;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class ItemUseOptionValiantMetamorphose : ItemUseOption, IRecordAccessor, IRecordNumberAccessor
	{
		public override ItemUseOptionType Discriminator
		{
			get
			{
				return ItemUseOptionType.ValiantMetamorphose;
			}
		}

		public Int32 ValiantId { get; set; }
		public Int32 TemplateId { get; set; }

		public ItemUseOptionValiantMetamorphose()
		{
		}

		public ItemUseOptionValiantMetamorphose(Int32 itemMasterId, Int32 valiantId, Int32 templateId)
		{
			this.ItemMasterId = itemMasterId;
			this.ValiantId = valiantId;
			this.TemplateId = templateId;
		}

		static ItemUseOptionValiantMetamorphose()
		{
			// All three fields carry the true flag, so each one is also reachable through
			// GetNumber and SetNumber; item_master_id stays at index 0 ahead of the subtype's own
			// fields.
			TypeRepository.Register(typeof(ItemUseOptionValiantMetamorphose), new MergedChildTypeInfo(typeof(ItemUseOptionValiantMetamorphose), new RecordFieldInfo[] {
		new RecordFieldInfo(typeof(Int32), "item_master_id", 0, true),
		new RecordFieldInfo(typeof(Int32), "valiant_id", 1, true),
		new RecordFieldInfo(typeof(Int32), "template_id", 2, true),
	}, 134518671, () => new ItemUseOptionValiantMetamorphose(), 8));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return ItemMasterId;
				case 1:
					return ValiantId;
				case 2:
					return TemplateId;
				default:
					return null;
			}
		}
		/// <summary>
		/// Every field is an Int32, so each index converts to Number directly. Only an index
		/// outside 0 to 2 falls through to default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return ItemMasterId;
				case 1:
					return ValiantId;
				case 2:
					return TemplateId;
				default:
					return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					ItemMasterId = (Int32)value;
					break;
				case 1:
					ValiantId = (Int32)value;
					break;
				case 2:
					TemplateId = (Int32)value;
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					ItemMasterId = (Int32)value;
					break;
				case 1:
					ValiantId = (Int32)value;
					break;
				case 2:
					TemplateId = (Int32)value;
					break;
			}
		}
	}
}
