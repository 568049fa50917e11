/*
 * Request carrying a ReportId and a ChatId for a battle report's standby soldier detail. It has
 * the same shape as the battle report detail request but registers under its own number. The
 * registration order, id at 0 and chat_id at 1, must match the switches in Get and Set.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetBattleReportStandbySoldierDetailRequest : IRecordAccessor
	{
		public ReportId Id { get; set; }
		public ChatId ChatId { get; set; }

		public GetBattleReportStandbySoldierDetailRequest()
		{
		}

		/// <summary>
		/// Each non-null argument goes through DeepClone; a null argument leaves the matching
		/// property null.
		/// </summary>
		public GetBattleReportStandbySoldierDetailRequest(ReportId id, ChatId chatId)
		{
			if (id != null)
				Id = id.DeepClone();
			if (chatId != null)
				ChatId = chatId.DeepClone();
		}

		public GetBattleReportStandbySoldierDetailRequest(GetBattleReportStandbySoldierDetailRequest x)
			: this(x.Id, x.ChatId)
		{
		}

		static GetBattleReportStandbySoldierDetailRequest()
		{
			TypeRepository.Register(
				typeof(GetBattleReportStandbySoldierDetailRequest),
				new ComplexTypeInfo(
					typeof(GetBattleReportStandbySoldierDetailRequest),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(ReportId), "id", 0),
						new RecordFieldInfo(typeof(ChatId), "chat_id", 1),
					},
					-191166456,
					New));        
		}

		static GetBattleReportStandbySoldierDetailRequest New()
		{
			return new GetBattleReportStandbySoldierDetailRequest();
		}

		/// <summary>
		/// Returns null for any index other than 0 or 1.
		/// </summary>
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
		/// Indices outside 0 and 1 are ignored without error, and a value of the wrong type throws
		/// InvalidCastException.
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
