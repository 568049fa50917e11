/*
 * Alliance case of the FieldDetailFieldBossTimeAttackInfo union, pairing the inherited BeginTime
 * with an AllianceSummary. The static constructor registers it as a merged child with merge key 1
 * and two fields: begin_time at index 0 and alliance at index 1. Get and Set use those same
 * indices. Neither field has a numeric form, so GetNumber always returns a default Number and
 * SetNumber does nothing.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using Serialization = GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class FieldDetailFieldBossTimeAttackInfoAlliance : FieldDetailFieldBossTimeAttackInfo, IRecordAccessor, IRecordNumberAccessor, IDependent<SyncRepository>
	{
		public override FieldDetailFieldBossTimeAttackInfoType Discriminator
		{
			get
			{
				return FieldDetailFieldBossTimeAttackInfoType.Alliance;
			}
		}

		public AllianceSummary Alliance {
			get;
			set;
		}

		public FieldDetailFieldBossTimeAttackInfoAlliance()
		{
		}

		public FieldDetailFieldBossTimeAttackInfoAlliance(
			DateTimeOffset beginTime,
			AllianceSummary alliance)
		{
			BeginTime = beginTime;
			Alliance = alliance;
		}

		static FieldDetailFieldBossTimeAttackInfoAlliance()
		{
			Type recordType = typeof(FieldDetailFieldBossTimeAttackInfoAlliance);
			// Key 1 sets this case apart from the Player case, which registers key 2.
			int? mergeKey = 1;
			TypeRepository.Register(recordType, new MergedChildTypeInfo(typeof(FieldDetailFieldBossTimeAttackInfoAlliance), new[]{new RecordFieldInfo(typeof(DateTimeOffset), "begin_time", 0, false),new RecordFieldInfo(typeof(AllianceSummary), "alliance", 1, false)}, -802336308, () => new FieldDetailFieldBossTimeAttackInfoAlliance(), mergeKey, null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
			case 0:
				return BeginTime;
			case 1:
				return Alliance;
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
				// An unboxing cast: a value that is not a boxed DateTimeOffset throws
				// InvalidCastException, and null throws NullReferenceException.
				BeginTime = (DateTimeOffset)(value);
				break;
			case 1:
				Alliance = (AllianceSummary)(value);
				break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Serialization.Number value)
		{
			switch (index)
			{
			}
		}

		void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
		{
			// Only stores the repository; unlike the Player case, it does not pass the repository
			// on to its nested field.
			_inventories = repository;
		}
	}
}
