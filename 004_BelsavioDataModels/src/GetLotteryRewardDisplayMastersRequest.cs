/*
 * Wraps an optional GetMastersOption as a one-field record, registered with TypeRepository under
 * the name "option" at index 0, which is the index Get and Set use. The constructor keeps a deep
 * clone of the option, so the request doesn't share it with the caller.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetLotteryRewardDisplayMastersRequest : GeneratedCommon.Reflection.IRecordAccessor
	{

		public GetMastersOption Option{ get; set;}

		public GetLotteryRewardDisplayMastersRequest () {}
		public GetLotteryRewardDisplayMastersRequest (GetMastersOption option)
		{
			if (option != null)
			Option = option.DeepClone ();
		}
		public GetLotteryRewardDisplayMastersRequest (GetLotteryRewardDisplayMastersRequest x)
		: this (x.Option)
		{}

		static GetLotteryRewardDisplayMastersRequest ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetLotteryRewardDisplayMastersRequest),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetLotteryRewardDisplayMastersRequest),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(GetMastersOption), "option", 0),
				},
				-1631708291,
				New,
				null
			));
		}
		static GetLotteryRewardDisplayMastersRequest New ()
		{
			return new GetLotteryRewardDisplayMastersRequest ();
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Option;
			}
			return null;
		}

		/// <summary>
		/// Indexes other than 0 are ignored. A value not of type GetMastersOption throws
		/// InvalidCastException, while null is stored as is.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Option = (GetMastersOption)value; break;
			}
		}
	}
}
