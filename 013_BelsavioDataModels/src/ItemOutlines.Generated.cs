/*
 * Holds a consumable master id together with an array of FriendshipVoiceLevelRangeMaster entries,
 * in a form the GeneratedCommon serializer can read and fill. The static constructor registers the
 * two-field layout with TypeRepository, and the explicit IRecordAccessor and IRecordNumberAccessor
 * members read and write fields by the index given in that layout.
 */
using System;
using GeneratedCommon.Serialization;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class ItemUseVoice : IRecordAccessor, IRecordNumberAccessor
	{
		public Int32 ConsumableMasterId { get; set; }
		public FriendshipVoiceLevelRangeMaster[] Voices { get; set; }

		public ItemUseVoice()
		{
		}

		public ItemUseVoice(Int32 consumableMasterId, FriendshipVoiceLevelRangeMaster[] voices)
		{
			this.ConsumableMasterId = consumableMasterId;
			this.Voices = voices;
		}

		static ItemUseVoice()
		{
			TypeRepository.Register(typeof(ItemUseVoice), new ComplexTypeInfo(typeof(ItemUseVoice), new RecordFieldInfo[] {
		new RecordFieldInfo(typeof(Int32), "consumable_master_id", 0, true),
		new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "voices", 1, false),
	}, -1759091716, () => new ItemUseVoice()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return ConsumableMasterId;
				case 1:
					return Voices;
			}
			return null;
		}
		/// <summary>
		/// Only index 0 is numeric, matching the true flag on consumable_master_id; index 1 (the
		/// voices array) and any unknown index give default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0:
					return ConsumableMasterId;
			}
			return default(Number);
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					ConsumableMasterId = (Int32)value;
					break;
				case 1:
					Voices = (FriendshipVoiceLevelRangeMaster[])value;
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0:
					ConsumableMasterId = (Int32)value;
					break;
			}
		}
	}
}
