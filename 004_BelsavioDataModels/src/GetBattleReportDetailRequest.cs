/*
 * Request naming a ReportId and a ChatId for a battle report detail, readable and writable by
 * index through the record layer. The static constructor registers id at 0 and chat_id at 1, the
 * same order that Get and Set switch on.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetBattleReportDetailRequest : IRecordAccessor
	{
		public ReportId Id { get; set; }
		public ChatId ChatId { get; set; }

		public GetBattleReportDetailRequest()
		{
		}

		/// <summary>
		/// Each non-null argument is stored as its DeepClone result; a null argument leaves that
		/// property null.
		/// </summary>
		public GetBattleReportDetailRequest(ReportId id, ChatId chatId)
		{
			if (id != null)
				Id = id.DeepClone();
			if (chatId != null)
				ChatId = chatId.DeepClone();
		}

		public GetBattleReportDetailRequest(GetBattleReportDetailRequest x)
			: this(x.Id, x.ChatId)
		{
		}

		static GetBattleReportDetailRequest()
		{
			TypeRepository.Register(
				typeof(GetBattleReportDetailRequest),
				new ComplexTypeInfo(
					typeof(GetBattleReportDetailRequest),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(ReportId), "id", 0),
						new RecordFieldInfo(typeof(ChatId), "chat_id", 1),
					},
					-403002459,
					New));        
		}

		static GetBattleReportDetailRequest New()
		{
			return new GetBattleReportDetailRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				case 1: return ChatId;
			}
			return null;
		}

		/// <summary>
		/// Indices other than 0 or 1 are ignored, and mismatched types throw InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (ReportId)value; break;
				case 1: ChatId = (ChatId)value; break;
			}
		}
	}
}
