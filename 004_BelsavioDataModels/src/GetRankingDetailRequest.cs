/*
 * Request record with a single int Id, registered with TypeRepository as "id" at index 0 and read
 * or written through Get and Set by that index.
 */
namespace Belsavio.DataModels
{
	public class GetRankingDetailRequest : GeneratedCommon.Reflection.IRecordAccessor
	{

		public int Id{ get; set;}

		public GetRankingDetailRequest () {}
		public GetRankingDetailRequest (int id)
		{
			Id = id;
		}
		public GetRankingDetailRequest (GetRankingDetailRequest x)
		: this (x.Id)
		{}

		static GetRankingDetailRequest ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetRankingDetailRequest),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetRankingDetailRequest),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0),
				},
				2050948621,
				New,
				null
			));
		}
		static GetRankingDetailRequest New ()
		{
			return new GetRankingDetailRequest ();
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Id;
			}
			return null;
		}

		/// <summary>
		/// Unboxes value to int, so a null or non-int value throws. For example, a boxed long 5
		/// fails even though its number fits.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Id = (int)value; break;
			}
		}
	}
}
