/*
 * Pairs a sequence number with a hash code as a serializable record, with sequence_number at index
 * 0 and hash_code at index 1. As a struct, its registered factory returns default, and the
 * serializer fills the fields afterwards through Set.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace GeneratedCommon.Rts
{
	public struct SequenceHash : IRecordAccessor
	{
		public int SequenceNumber { get; set; }
		public int HashCode { get; set; }

		public SequenceHash(int sequenceNumber, int hashCode)
		{
			SequenceNumber = sequenceNumber;
			HashCode = hashCode;
		}
		static SequenceHash()
		{
			TypeRepository.Register(typeof(SequenceHash), new ComplexTypeInfo(typeof(SequenceHash), new RecordFieldInfo[] { new RecordFieldInfo(typeof(int), "sequence_number", 0, false), new RecordFieldInfo(typeof(int), "hash_code", 1, false), }, -1554885486, () => default(SequenceHash), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return SequenceNumber;
				case 1: return HashCode;
			}
			return null;
		}

		/// <summary>
		/// Called through IRecordAccessor on a boxed value, Set changes that box, not any unboxed
		/// copy made earlier.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: SequenceNumber = (int)value; break;
				case 1: HashCode = (int)value; break;
			}
		}
	}
}
