/*
 * Carries an array of alliance outlines as a struct record registered with TypeRepository, and
 * forwards a master repository to that array when one is supplied.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct SearchAllianceResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		static SearchAllianceResponse()
		{
			TypeRepository.Register(typeof(SearchAllianceResponse), new ComplexTypeInfo(typeof(SearchAllianceResponse), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(AllianceOutline[]), "outlines", 0, false)
			}, 159492770, () => new SearchAllianceResponse(), null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Outlines;
				default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				// No field is numeric, so every index reads as zero.
				default: return Number.Zero;
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Outlines = (AllianceOutline[])value;
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
			}
		}
		public SearchAllianceResponse(AllianceOutline[] outlines)
		{
			Outlines = outlines;
		}

		public AllianceOutline[] Outlines { get; set; }

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			// A null array is skipped; nothing is stored on the struct itself, so outlines
			// assigned after this call do not receive the repository.
			if (Outlines != null) Outlines.SetRepository(repository);
		}
	}
}
