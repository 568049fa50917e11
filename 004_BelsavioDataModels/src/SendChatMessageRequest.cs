/*
 * Holds an outgoing chat message: a chat id, text, a set of positions and a report id, each
 * addressable by index for the generic record layer. The constructors copy the reference-type
 * inputs, while Get and Set read and replace the fields directly without copying. The static
 * constructor registers names 0 to 3 with TypeRepository, in the same order as the switch cases.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class SendChatMessageRequest
		: IRecordAccessor
		
	{
		public ChatId ReadId { get; set; }
		public string Message { get; set; }
		public GlobalPosition[] Positions { get; set; }
		public ReportId ReportId { get; set; }

		public SendChatMessageRequest()
		{
		}

		public SendChatMessageRequest(ChatId readId, string message, IEnumerable<GlobalPosition> positions, ReportId reportId)
		{
			// A null id stays null rather than being cloned.
			if (readId != null) ReadId = readId.DeepClone();
			Message = message;
			// Each position is cloned into a new array, so later changes to the caller's sequence
			// do not show through Positions.
			if (positions != null) Positions = positions.Select(a => a.DeepClone()).ToArray();
			if (reportId != null) ReportId = reportId.DeepClone();
		}

		/// <summary>
		/// x.Positions is an array, which matches the IEnumerable parameter, so the copy gets
		/// freshly cloned elements and not a shared array.
		/// </summary>
		public SendChatMessageRequest(SendChatMessageRequest x)
			: this(x.ReadId, x.Message, x.Positions, x.ReportId)
		{
		}
		
		static SendChatMessageRequest()
		{
			// Field indexes here must stay in step with the cases in Get and Set. Reordering one
			// side without the other would bind values to the wrong property.
			TypeRepository.Register(typeof(SendChatMessageRequest), new ComplexTypeInfo(typeof(SendChatMessageRequest), new[]
			{
				new RecordFieldInfo(typeof(ChatId), "read_id", 0),
				new RecordFieldInfo(typeof(string), "message", 1),
				new RecordFieldInfo(typeof(GlobalPosition[]), "positions", 2),
				new RecordFieldInfo(typeof(ReportId), "report_id", 3),
			}, -216061036, New, null));
		}

		private static SendChatMessageRequest New()
		{
			return new SendChatMessageRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return ReadId;
				case 1:
					return Message;
				case 2:
					return Positions;
				case 3:
					return ReportId;
			}
			
			// Indexes outside 0 to 3 return null.
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// Set stores the given object as it is, with no cloning. A value of the wrong
					// type fails the cast and throws InvalidCastException. Null is accepted.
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


	}
}
