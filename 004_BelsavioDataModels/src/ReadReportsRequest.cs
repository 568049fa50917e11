/*
 * Lists the report ids to read and exposes that list to generic record code through TypeRepository
 * registration and index-based IRecordAccessor access.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using System;
using System.Collections; using System.Collections.Generic;
using System.Linq;
namespace Belsavio.DataModels
{
	public class ReadReportsRequest : IRecordAccessor
	{
		static ReadReportsRequest()
		{
			TypeRepository.Register(typeof(ReadReportsRequest),new ComplexTypeInfo(typeof(ReadReportsRequest),new [] {
						new RecordFieldInfo(typeof(ReportId[]),"ids",0),
					},2035178406,New));
		}
		public ReportId[] Ids { get;set; }
		public ReadReportsRequest()
		{
		}

		public ReadReportsRequest(IEnumerable<ReportId> ids)
		{
			// Each id is passed through DeepClone into a fresh array; a null sequence leaves Ids
			// null, which also covers copying a source that has no ids.
			if(ids!=null) Ids = ids.Select(a=>a.DeepClone()).ToArray();
		}

		public ReadReportsRequest(ReadReportsRequest x):this((IEnumerable<ReportId>)x.Ids)
		{
		}

		static ReadReportsRequest New()
		{
			return new ReadReportsRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0: return Ids;
				default: return null;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				// A value that is not a ReportId array throws InvalidCastException, while null is
				// stored as is.
				case 0: Ids = (ReportId[])value; break;
			}
		}
	}
}
