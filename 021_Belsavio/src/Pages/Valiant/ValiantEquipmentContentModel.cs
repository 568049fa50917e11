/*
 * Turns one equipment slot into the values the equipment content view binds to: a thumbnail model,
 * a display name, a decoration level and an empty-enhancer flag. One constructor takes a real
 * slot; the other builds a display-only entry from master data, with Slot left null.
 */
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using GeneratedCommon.Data;
using System.Linq;


namespace Belsavio.Pages.Valiant
{
	/// <summary>
	/// 聖獣の装備情報をView側に飛ばすためのモデル
	/// </summary>
	public class ValiantEquipmentContentModel
	{
		public ValiantEquipmentContentModel(EquipmentSlot slot)
		{
			Slot = slot;
			if (Slot.IsEmpty)
			{
				// An empty slot gets the empty thumbnail model, level 0 and no name.
				Thumbnail = new ValiantEquipmentEmptyContentModel(slot);
				DecolationLevel = 0;
			}
			else
			{
				var model = new EquipmentContentModel(slot);
				Thumbnail = model;
				DecolationLevel = model.DecolationLevel;
				EquipmentName = Slot.Equipment.Item.Name;
			}

			// When Enhancers is null it counts as an empty list, so the flag is false.
			HasEmptyEnhancerSlot = (slot.Enhancers ?? Enumerable.Empty<EnhancerSlot>()).Any(x => x.IsEmpty);
		}

		/// <summary>
		/// Display entries never set DecolationLevel, so it keeps its default of 0. The flag is
		/// always false.
		/// </summary>
		public ValiantEquipmentContentModel(EquipmentDisplaySlot slot, ValiantGroupModel groupModel)
		{
			Slot = null;
			if (slot.EquipmentMasterId != null)
			{
				EquipmentName = slot.EquipmentMaster.Info.Name;
				// The group model builds a dummy equipment from the display slot so the normal
				// thumbnail model can render it.
				Thumbnail = new EquipmentContentModel(groupModel.CreateDummyEquipment(slot));
			}
			else
			{
				Thumbnail = new ValiantEquipmentEmptyContentModel(slot);
			}

			HasEmptyEnhancerSlot = false;
		}
		
		public EquipmentSlot Slot { get; private set; }

		public string EquipmentName { get; private set; }

		public BindableBase Thumbnail { get; private set; }

		public bool HasEmptyEnhancerSlot { get; private set; }

		public int DecolationLevel { get; private set; }

	}
}
