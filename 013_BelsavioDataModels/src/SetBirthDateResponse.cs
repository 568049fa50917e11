/*
 * Returns the payment info change that follows setting a birth date, as one SyncDifference of
 * PaymentInfo. The field sits at slot 0 for the indexed Get and Set, has no numeric slots, and is
 * listed for sync handling through Items when present.
 */
using System;
using System.Collections.Generic;
using GeneratedCommon.Dependency;
using GeneratedCommon.Repository;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Guid = System.Guid;

namespace Belsavio.DataModels
{
	public struct SetBirthDateResponse :
		IRecordAccessor,
		IRecordNumberAccessor,
		ISyncDifferenceResponse
	{
		public SyncDifference<PaymentInfo> PaymentInfo { get; set; }
		public SetBirthDateResponse(SyncDifference<PaymentInfo> paymentInfo)
		{
			this.PaymentInfo = paymentInfo;
		}
		static SetBirthDateResponse()
		{
			TypeRepository.Register(typeof(SetBirthDateResponse), new ComplexTypeInfo(typeof(SetBirthDateResponse), new[] {
				new RecordFieldInfo(typeof(SyncDifference<PaymentInfo>), "payment_info", 0),
			}, -2099436047, () => default(SetBirthDateResponse)));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
			case 0: return this.PaymentInfo;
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
			// Slot 0 matches the payment_info entry registered above; other indexes are ignored.
			case 0: this.PaymentInfo = (SyncDifference<PaymentInfo>)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index) {
			}
		}
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// nameof(this.PaymentInfo) gives just PaymentInfo, so the item key is the property
				// name; a null field yields an empty sequence.
				if (this.PaymentInfo != null) { yield return new SyncDifferenceItem(nameof(this.PaymentInfo), this.PaymentInfo); }
			}
		}
	}
}
