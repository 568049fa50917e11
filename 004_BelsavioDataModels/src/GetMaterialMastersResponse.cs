/*
 * Response record holding an array of MaterialMaster, registered with TypeRepository as field
 * "masters" at index 0 and reached through Get and Set by that index. It implements no repository
 * interface, so its only state is the array.
 */
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetMaterialMastersResponse : GeneratedCommon.Reflection.IRecordAccessor
	{

		public MaterialMaster[] Masters{ get; set;}

		public GetMaterialMastersResponse () {}
		/// <summary>
		/// A null sequence leaves Masters null and an empty one yields an empty array. Each element
		/// is deep-cloned.
		/// </summary>
		public GetMaterialMastersResponse (System.Collections.Generic.IEnumerable<MaterialMaster> masters)
		{
			if (masters != null)
			Masters = masters.Select (a => a.DeepClone ()).ToArray ();
		}
		public GetMaterialMastersResponse (GetMaterialMastersResponse x)
		: this (x.Masters)
		{}

		static GetMaterialMastersResponse ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetMaterialMastersResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetMaterialMastersResponse),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(MaterialMaster[]), "masters", 0),
				},
				1924105808,
				New,
				null
			));
		}
		static GetMaterialMastersResponse New ()
		{
			return new GetMaterialMastersResponse ();
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Masters;
			}
			return null;
		}

		/// <summary>
		/// Assigns the array reference as given, without the cloning the constructor does.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Masters = (MaterialMaster[])value; break;
			}
		}
	}
}
