/*
 * Describes a mail to send: recipient ids, title, body and an optional report id being replied to.
 * Construction copies the id list and clones the report id, while IRecordAccessor reads and
 * replaces the fields by index without copying. The static constructor registers the four fields
 * with TypeRepository in index order.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class SendMailRequest
		: IRecordAccessor
		
	{
		public int[] Ids { get; set; }
		public string Title { get; set; }
		public string Body { get; set; }
		public ReportId ReplyReportId { get; set; }

		public SendMailRequest()
		{
		}

		public SendMailRequest(IEnumerable<int> ids, string title, string body, ReportId replyReportId)
		{
			// ToArray copies the ints, so the request does not share storage with the caller's
			// collection. Null ids leave Ids null.
			if (ids != null) Ids = ids.ToArray();
			Title = title;
			Body = body;
			// Without a reply report id, ReplyReportId stays null.
			if (replyReportId != null) ReplyReportId = replyReportId.DeepClone();
		}

		/// <summary>
		/// Ids is re-copied and ReplyReportId re-cloned. The strings are shared, which is harmless
		/// because strings are immutable.
		/// </summary>
		public SendMailRequest(SendMailRequest x)
			: this(x.Ids, x.Title, x.Body, x.ReplyReportId)
		{
		}
		
		static SendMailRequest()
		{
			// Indexes 0 to 3 here correspond to the case labels in Get and Set.
			TypeRepository.Register(typeof(SendMailRequest), new ComplexTypeInfo(typeof(SendMailRequest), new[]
			{
				new RecordFieldInfo(typeof(int[]), "ids", 0),
				new RecordFieldInfo(typeof(string), "title", 1),
				new RecordFieldInfo(typeof(string), "body", 2),
				new RecordFieldInfo(typeof(ReportId), "reply_report_id", 3),
			}, -1964664631, New, null));
		}

		private static SendMailRequest New()
		{
			return new SendMailRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return Ids;
				case 1:
					return Title;
				case 2:
					return Body;
				case 3:
					return ReplyReportId;
			}
			
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// The caller's array is stored directly, with no copy.
					Ids = (int[])value;
					break;
				case 1:
					Title = (string)value;
					break;
				case 2:
					Body = (string)value;
					break;
				case 3:
					ReplyReportId = (ReportId)value;
					break;
			}
		}


	}
}
