/*
 * Request record carrying a GetMastersOption, registered with TypeRepository as the single field
 * "option" at index 0. The constructor deep-clones a non-null option, and the copy constructor
 * reuses that path.
 */
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetMaterialMastersRequest : GeneratedCommon.Reflection.IRecordAccessor
	{

		public GetMastersOption Option{ get; set;}

		public GetMaterialMastersRequest () {}
		public GetMaterialMastersRequest (GetMastersOption option)
		{
			if (option != null)
			Option = option.DeepClone ();
		}
		public GetMaterialMastersRequest (GetMaterialMastersRequest x)
		: this (x.Option)
		{}

		static GetMaterialMastersRequest ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetMaterialMastersRequest),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetMaterialMastersRequest),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(GetMastersOption), "option", 0),
				},
				-593261260,
				New,
				null
			));
		}
		static GetMaterialMastersRequest New ()
		{
			return new GetMaterialMastersRequest ();
		}
		/// <summary>
		/// Returns the option for index 0 and null for any other index, so null is also what an
		/// unset option looks like.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Option;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Option = (GetMastersOption)value; break;
			}
		}
	}
}
