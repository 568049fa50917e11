/*
 * Holds the arguments of a mail send request: target ids, title, body and a ReportId to reply to.
 * Each property is reached by index through Get and Set, in the order registered with
 * TypeRepository. No field is flagged as a plain number, so GetNumber always returns the default
 * Number and SetNumber does nothing.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Guid = System.Guid;

namespace Belsavio.DataModels
{
	public struct SendMailRequest :
		IRecordAccessor,
		IRecordNumberAccessor
	{
		public int[] Ids { get; set; }
		public string Title { get; set; }
		public string Body { get; set; }
		public ReportId ReplyReportId { get; set; }
		public SendMailRequest(int[] ids, string title, string body, ReportId replyReportId)
		{
			Ids = ids;
			Title = title;
			Body = body;
			ReplyReportId = replyReportId;
		}
		static SendMailRequest()
		{
			TypeRepository.Register(typeof(SendMailRequest), new ComplexTypeInfo(typeof(SendMailRequest), new[] {
				new RecordFieldInfo(typeof(int[]), "ids", 0),
				new RecordFieldInfo(typeof(string), "title", 1),
				new RecordFieldInfo(typeof(string), "body", 2),
				new RecordFieldInfo(typeof(ReportId), "reply_report_id", 3),
			}, -746929044, () => default(SendMailRequest)));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
			case 0: return Ids;
			case 1: return Title;
			case 2: return Body;
			case 3: return ReplyReportId;
			default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
			default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
			// Indexes outside 0 to 3 are ignored, and a value of the wrong type throws
			// InvalidCastException. Because this is a struct, a call made through the interface
			// changes the boxed copy, not the caller's variable.
			case 0: Ids = (int[])value; break;
			case 1: Title = (string)value; break;
			case 2: Body = (string)value; break;
			case 3: ReplyReportId = (ReportId)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index) {
			}
		}
	}
}
