/*
 * Pairs an other-consumable index with the position ranges it can teleport into; IsCentral marks
 * areas tied to the primary or secondary area teleporter. Two record fields are registered, and
 * only the consumable index is numeric, so GetNumber/SetNumber handle index 0 alone while Ranges
 * goes through Get/Set.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class TeleportArea : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// Any other consumable index counts as not central.
		/// </summary>
		public bool IsCentral => OtherConsumableIndex == OtherConsumableIndex.PrimaryAreaTeleporter ||
															OtherConsumableIndex == OtherConsumableIndex.SecondaryAreaTeleporter;

		public OtherConsumableIndex OtherConsumableIndex { get; set; }
		public PositionRange[] Ranges { get; set; }

		public TeleportArea() { }
		public TeleportArea(OtherConsumableIndex otherConsumableIndex, PositionRange[] ranges)
		{
			OtherConsumableIndex = otherConsumableIndex;
			Ranges = ranges;
		}


		#region Record Implements

		static TeleportArea()
		{
			TypeRepository.Register(typeof(TeleportArea), new ComplexTypeInfo(typeof(TeleportArea), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(OtherConsumableIndex), "other_consumable_index", 0, true),
				new RecordFieldInfo(typeof(PositionRange[]), "ranges", 1),
			}, -1599641926, () => new TeleportArea()));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return OtherConsumableIndex;
				case 1: return Ranges;
				default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return (int)OtherConsumableIndex;
				default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: OtherConsumableIndex = (OtherConsumableIndex)value; break;
				case 1: Ranges = (PositionRange[])value; break;
				default: break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				// The enum travels as an int, so it is rebuilt from the Number through int.
				case 0: OtherConsumableIndex = (OtherConsumableIndex)(int)value; break;
				default: break;
			}
		}

		#endregion Record Implements
	}
}
