using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using GeneratedCommon;

// File generated trough ChargeCoinCommand.xml file.
namespace Belsavio.DataModels
{
	/// <summary>
	/// [Belsavio.Commands.ChargeCoinGetDetail] See Also [GetChargeCoinDetailResponse].
	/// </summary>
	public struct GetChargeCoinDetailResponse : IRecordAccessor, IRecordNumberAccessor
	{
		/// <summary>
		/// [0] : The user's free charge coin value.
		/// </summary>
		public int Free
		{
			get;
			set;
		}

		/// <summary>
		/// [1] : The user's paid charge coin value.
		/// </summary>
		public int Paid
		{
			get;
			set;
		}

		/// <summary>
		/// [2] : The user's charge limit value, or empty.
		/// </summary>
		public int? LimitValue
		{
			get;
			set;
		}

		public GetChargeCoinDetailResponse(int free, int paid, int? limitValue)
		{
			this.Free = free;
			this.Paid = paid;
			this.LimitValue = limitValue;
		}

		static GetChargeCoinDetailResponse()
		{
			TypeRepository.Register(typeof(GetChargeCoinDetailResponse), new ComplexTypeInfo(typeof(GetChargeCoinDetailResponse), new RecordFieldInfo[]{ new RecordFieldInfo(typeof(int), "free", 0, true), new RecordFieldInfo(typeof(int), "paid", 1, true), new RecordFieldInfo(typeof(int?), "limit_value", 2, true)}, -1821112425
			, () => default(GetChargeCoinDetailResponse), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch(index)
			{
				case 0:
					return this.Free;
				case 1:
					return this.Paid;
				case 2:
					return this.LimitValue;
				default:
					return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch(index)
			{
				case 0:
					return this.Free;
				case 1:
					return this.Paid;
				case 2:
					return this.LimitValue;
				default:
					return default;
			}
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch(index)
			{
				case 0:
					this.Free = (int)value;
					break;
				case 1:
					this.Paid = (int)value;
					break;
				case 2:
					this.LimitValue = (int?)value;
					break;
				default:
					break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch(index)
			{
				case 0:
					this.Free = (int)value;
					break;
				case 1:
					this.Paid = (int)value;
					break;
				case 2:
					this.LimitValue = (int?)value;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// The purchase details the shop lists under its header, and the state of the first-buy
		/// campaign; neither is in the record, so a response that does not set them has no details
		/// and no campaign.
		/// </summary>
		public ChargeCoinDetail[] DetailList { get; set; }

		public CampaignStatus FirstBuyCampaignStatus { get; set; }
	}

	public class ChargeCoinDetail
	{
		public string Param { get; set; }
	}

	public enum CampaignStatus
	{
		None,
		BeforeActing,
		Acting,
	}
}
