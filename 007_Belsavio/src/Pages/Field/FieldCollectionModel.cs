/*
 * Read-only view of a resource field's collection state. It reads through to the IFieldResource
 * given at construction, so each get reflects that object's current values. Collected and
 * remaining amounts fall back to zero when there is no collection job.
 */
using WelneLio.Inventories;
using Belsavio.DataModels;
using System;
using Belsavio.Models;
using WelneLio.ComponentModel;
using System.Reactive.Linq;

namespace Belsavio.Pages.Field
{
	public class FieldCollectionModel
	{
		private IFieldResource _field;
		/// <summary>
		/// 採取Viewモデル
		/// </summary>
		internal FieldCollectionModel(IFieldResource field, bool isColosseum)
		{
			_field = field;
			IsColosseum = isColosseum;
		}

		public ParameterIndexedValue Resource { get { return _field.Resource; } }
		public Int32 CollectedResource { get { return this.Job?.GetCollectedResource() ?? 0; } }
		public Int64 RemainderResource { get { return this.Job?.GetRemainderResource() ?? 0L; } }
		public JobCollection Job { get { return _field.JobCollection; } }
		public TimeSpan RemainderTime { get { return _field.RemainderTime; } }
		public ProgressTimer ProgressTimer { get { return this.Job?.ToProgressTimer(); } }
		/// <summary>
		/// With no job the relationship is null, which is not Allied, so IsSelf is true.
		/// </summary>
		public Boolean IsSelf { get { return this.Job?.Relationship != UserRelationship.Allied; } }
		public Boolean IsColosseum;
	}
}
