/*
 * Holds a serial code entered for a campaign, which is identified by its int id. Both fields are
 * read and written by slot index. The campaign id, the only field registered with the extra true
 * flag, is also exposed through GetNumber and SetNumber.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Guid = System.Guid;

namespace Belsavio.DataModels
{
	public struct SendSerialCodeRequest :
		IRecordAccessor,
		IRecordNumberAccessor
	{
		public int CampaignId { get; set; }
		public string SerialCode { get; set; }
		public SendSerialCodeRequest(int campaignId, string serialCode)
		{
			CampaignId = campaignId;
			SerialCode = serialCode;
		}
		static SendSerialCodeRequest()
		{
			TypeRepository.Register(typeof(SendSerialCodeRequest), new ComplexTypeInfo(typeof(SendSerialCodeRequest), new[] {
				new RecordFieldInfo(typeof(int), "campaign_id", 0, true),
				new RecordFieldInfo(typeof(string), "serial_code", 1),
			}, -796085511, () => default(SendSerialCodeRequest)));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
			case 0: return CampaignId;
			case 1: return SerialCode;
			default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
			case 0: return CampaignId;
			default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
			// Unboxing with (int) throws if value is null or not a boxed int, unlike the string
			// slot, where null is stored as is.
			case 0: CampaignId = (int)value; break;
			case 1: SerialCode = (string)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index) {
			case 0: CampaignId = (int)value; break;
			}
		}
	}
}
