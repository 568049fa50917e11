/*
 * Wraps one int array of display ids, the record field display_ids at index 0. An array has no
 * numeric form, so GetNumber always returns a default Number and SetNumber ignores every index.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class FirstSituationInfo : IRecordAccessor, IRecordNumberAccessor
	{
		public int[] DisplayIds {
			get;
			set;
		}

		public FirstSituationInfo()
		{
		}

		public FirstSituationInfo(
			int[] displayIds)
		{
			DisplayIds = displayIds;
		}

		static FirstSituationInfo()
		{
			Type recordType = typeof(FirstSituationInfo);
			TypeRepository.Register(recordType, new ComplexTypeInfo(typeof(FirstSituationInfo), new[]{new RecordFieldInfo(typeof(int[]), "display_ids", 0, false)}, 570462584, () => new FirstSituationInfo(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				// Returns the stored array itself, so changes made through the result also change
				// this record.
				return DisplayIds;
			default:
				return null;
			}
		}

		Serialization.Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
			default:
				return new Serialization.Number();
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
			case 0:
				// Stores the given array reference without copying it; a null value sets
				// DisplayIds to null.
				DisplayIds = (int[])(value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch (index)
			{
			}
		}
	}
}
