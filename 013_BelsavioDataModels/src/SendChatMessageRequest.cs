/*
 * Carries a chat message with a read id, text, a list of global positions and a report id, as a
 * struct record registered with TypeRepository for index-based field access. No field is numeric,
 * so the Number accessors read zero and write nothing.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct SendChatMessageRequest : IRecordAccessor, IRecordNumberAccessor
	{
		static SendChatMessageRequest()
		{
			TypeRepository.Register(typeof(SendChatMessageRequest), new ComplexTypeInfo(typeof(SendChatMessageRequest), new RecordFieldInfo[]
			{
				new RecordFieldInfo(typeof(ChatId), "read_id", 0, false),
				new RecordFieldInfo(typeof(string), "message", 1, false),
				new RecordFieldInfo(typeof(GlobalPosition[]), "positions", 2, false),
				new RecordFieldInfo(typeof(ReportId), "report_id", 3, false)
			}, 127496276, () => new SendChatMessageRequest(), null));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return ReadId;
				case 1: return Message;
				case 2: return Positions;
				// ReportId is returned boxed as an object.
				case 3: return ReportId;
				default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return Number.Zero;
			}
		}
		/// <summary>
		/// Called through the interface the struct is boxed, so these assignments change that boxed
		/// copy only.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					ReadId = (ChatId)value;
					break;
				case 1:
					Message = (string)value;
					break;
				case 2:
					Positions = (GlobalPosition[])value;
					break;
				case 3:
					ReportId = (ReportId)value;
					break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
			}
		}
		/// <summary>
		/// Only this constructor is declared; default(SendChatMessageRequest) leaves every field at
		/// its default, such as null for Message and Positions.
		/// </summary>
		public SendChatMessageRequest(ChatId readId, string message, GlobalPosition[] positions, ReportId reportId)
		{
			ReadId = readId;
			Message = message;
			Positions = positions;
			ReportId = reportId;
		}

		public ChatId ReadId { get; set; }

		public string Message { get; set; }

		public GlobalPosition[] Positions { get; set; }

		public ReportId ReportId { get; set; }
	}
}
