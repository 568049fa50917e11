/*
 * Response record with an array of RotationBanner, registered with TypeRepository as "banners" at
 * index 0, with New passed as the factory for empty instances. The constructors deep-clone the
 * banners, so the response holds its own copies.
 */
using System.Linq;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
	public class GetPointShopRotationBannersResponse : GeneratedCommon.Reflection.IRecordAccessor
	{

		public RotationBanner[] Banners{ get; set;}

		public GetPointShopRotationBannersResponse () {}
		public GetPointShopRotationBannersResponse (System.Collections.Generic.IEnumerable<RotationBanner> banners)
		{
			if (banners != null)
			Banners = banners.Select (a => a.DeepClone ()).ToArray ();
		}
		/// <summary>
		/// The copy clones each banner of x again. x must be non-null, and a null x.Banners gives a
		/// copy with null Banners.
		/// </summary>
		public GetPointShopRotationBannersResponse (GetPointShopRotationBannersResponse x)
		: this (x.Banners)
		{}

		static GetPointShopRotationBannersResponse ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetPointShopRotationBannersResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetPointShopRotationBannersResponse),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(RotationBanner[]), "banners", 0),
				},
				1017564183,
				New,
				null
			));
		}
		static GetPointShopRotationBannersResponse New ()
		{
			return new GetPointShopRotationBannersResponse ();
		}
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Banners;
			}
			return null;
		}

		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Banners = (RotationBanner[])value; break;
			}
		}
	}
}
