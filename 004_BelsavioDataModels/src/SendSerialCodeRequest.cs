/*
 * Sends a serial code for a campaign as two plain values that the record layer reads and writes by
 * index. It is registered with TypeRepository together with a parameterless factory.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class SendSerialCodeRequest
		: IRecordAccessor
		
	{
		public int CampaignId { get; set; }
		public string SerialCode { get; set; }

		public SendSerialCodeRequest()
		{
		}

		public SendSerialCodeRequest(int campaignId, string serialCode)
		{
			CampaignId = campaignId;
			SerialCode = serialCode;
		}

		public SendSerialCodeRequest(SendSerialCodeRequest x)
			: this(x.CampaignId, x.SerialCode)
		{
		}
		
		static SendSerialCodeRequest()
		{
			// Field order 0 and 1 must match the switch cases below.
			TypeRepository.Register(typeof(SendSerialCodeRequest), new ComplexTypeInfo(typeof(SendSerialCodeRequest), new[]
			{
				new RecordFieldInfo(typeof(int), "campaign_id", 0),
				new RecordFieldInfo(typeof(string), "serial_code", 1),
			}, 1131901819, New, null));
		}

		private static SendSerialCodeRequest New()
		{
			return new SendSerialCodeRequest();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					// The int is returned boxed as object.
					return CampaignId;
				case 1:
					return SerialCode;
			}
			
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					// Unboxing requires a boxed int. A boxed long throws InvalidCastException, and
					// null throws NullReferenceException.
					CampaignId = (int)value;
					break;
				case 1:
					SerialCode = (string)value;
					break;
			}
		}


	}
}
