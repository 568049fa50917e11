/*
 * Carries the ReportId array for a delete-reports request, registered as "ids" at index 0 for the
 * index-based Get and Set.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;


namespace Belsavio.DataModels
{
	public partial class DeleteReportsRequest : IRecordAccessor
	{
		
		private static DeleteReportsRequest New()
		{
			return new DeleteReportsRequest();
		}
		
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return this.Ids;
	default:
				return null;
				}
		}

		/// <summary>
		/// Stores the given array itself, without the per-element cloning the constructor does.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: this.Ids = (ReportId[])value; return;
				}
		}
		public ReportId[] Ids { get; set; }
		
		public DeleteReportsRequest(){}
		/// <summary>
		/// Builds a new array from each element's DeepClone result, so the request never holds the
		/// caller's array. A null sequence leaves Ids null.
		/// </summary>
		public DeleteReportsRequest(IEnumerable<ReportId> ids)
		{
			if(ids != null)
			this.Ids = ids.Select(id => (ReportId)(id.DeepClone())).ToArray();
		}
		public DeleteReportsRequest(DeleteReportsRequest x): this(x.Ids){}
		static DeleteReportsRequest()
		{
			TypeRepository.Register(typeof(DeleteReportsRequest), new ComplexTypeInfo(typeof(DeleteReportsRequest), new RecordFieldInfo[] { 
				new RecordFieldInfo(typeof(ReportId[]), "ids", 0), }, -1350344843, New));
			
		}
	}
}
