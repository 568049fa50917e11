/*
 * Carries the acquired-login-bonus differences in a response and registers its single field with
 * TypeRepository, so generic code can build, read and write it by index. A record reader creates
 * an empty instance through New and fills it with IRecordAccessor.Set. SetRepository then passes
 * the MasterRepository down to the array, and Items exposes the array as one named sync
 * difference.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using System;
using System.Collections; using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
	public class ReadLoginBonusResponse : IRecordAccessor, IDependent<MasterRepository>, ISyncDifferenceResponse
	{
		static ReadLoginBonusResponse()
		{
			// Field index 0 in this registration must match the case labels in Get and Set, and it
			// is paired with the name acquired_login_bonuses.
			TypeRepository.Register(typeof(ReadLoginBonusResponse),new ComplexTypeInfo(typeof(ReadLoginBonusResponse),new [] {
						new RecordFieldInfo(typeof(SyncDifference<AcquiredLoginBonus>[]),"acquired_login_bonuses",0),
					},-1370762443,New));
		}
		public SyncDifference<AcquiredLoginBonus>[] AcquiredLoginBonuses { get;set; }
		protected MasterRepository _masters;
		public ReadLoginBonusResponse()
		{
		}

		public ReadLoginBonusResponse(IEnumerable<SyncDifference<AcquiredLoginBonus>> acquiredLoginBonuses)
		{
			// Each element is passed through DeepClone into a new array rather than keeping the
			// caller's sequence; a null sequence leaves the property null.
			if(acquiredLoginBonuses!=null) AcquiredLoginBonuses = acquiredLoginBonuses.Select(a=>a.DeepClone()).ToArray();
		}

		public ReadLoginBonusResponse(ReadLoginBonusResponse x):this((IEnumerable<SyncDifference<AcquiredLoginBonus>>)x.AcquiredLoginBonuses)
		{
		}

		static ReadLoginBonusResponse New()
		{
			return new ReadLoginBonusResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return AcquiredLoginBonuses;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0: AcquiredLoginBonuses = (SyncDifference<AcquiredLoginBonus>[])value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// Only the array present at this moment receives the repository; an array assigned
			// later needs its own SetRepository call.
			if(AcquiredLoginBonuses!=null) AcquiredLoginBonuses.SetRepository(repository);
		}

		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items{get{
			// Yields nothing when the array is null, and otherwise exactly one item keyed by the
			// property name.
			if(AcquiredLoginBonuses!=null) yield return new SyncDifferenceItem("AcquiredLoginBonuses", AcquiredLoginBonuses);}}
	}
}
