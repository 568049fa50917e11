using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough BattleReportCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [Belsavio.Commands.GetBattleReportDetail] See Also [GetBattleReportDetailResponse].
	/// </summary>
	public struct GetBattleReportDetailRequest : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// [0] : 
		/// </summary>
		public ReportId Id
		{
			get;
			set;
		}

		/// <summary>
		/// [1] : 
		/// </summary>
		public ChatId ChatId
		{
			get;
			set;
		}

		public GetBattleReportDetailRequest(Belsavio.DataModels.ReportId id, Belsavio.DataModels.ChatId chatId)
		{
			this.Id = id;
			this.ChatId = chatId;
		}

		static GetBattleReportDetailRequest()
		{
			TypeRepository.Register(typeof(GetBattleReportDetailRequest), new ComplexTypeInfo(typeof(GetBattleReportDetailRequest), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(Belsavio.DataModels.ReportId), "id", 0, false), new RecordFieldInfo(typeof(Belsavio.DataModels.ChatId), "chat_id", 1, false)}, -488660066
			, () => default(GetBattleReportDetailRequest), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return this.Id;
				case 1:
					return this.ChatId;
				default:
					return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				default:
					return default;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					this.Id = (Belsavio.DataModels.ReportId)value;
					break;
				case 1:
					this.ChatId = (Belsavio.DataModels.ChatId)value;
					break;
				default:
					break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				default:
					break;
			}
		}
	}
}
