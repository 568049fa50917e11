/*
 * Holds a string Id and a bool CanChangeId as a record registered with TypeRepository at indexes 0
 * and 1, matching the Get and Set cases. Both values are copied directly, without cloning.
 */
namespace Belsavio.DataModels
{
	public class GetPortableAccountResponse : GeneratedCommon.Reflection.IRecordAccessor
	{

		public string Id{ get; set;}
		public bool CanChangeId{ get; set;}

		public GetPortableAccountResponse () {}
		public GetPortableAccountResponse (string id, bool canChangeId)
		{
			Id = id;
			CanChangeId = canChangeId;
		}
		public GetPortableAccountResponse (GetPortableAccountResponse x)
		: this (x.Id, x.CanChangeId)
		{}

		static GetPortableAccountResponse ()
		{
			GeneratedCommon.Reflection.TypeRepository.Register(
				typeof(GetPortableAccountResponse),
				new GeneratedCommon.Reflection.ComplexTypeInfo (
				typeof(GetPortableAccountResponse),
				new GeneratedCommon.Reflection.RecordFieldInfo[] {
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "id", 0),
				new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool), "can_change_id", 1),
				},
				1608150064,
				New,
				null
			));
		}
		static GetPortableAccountResponse New ()
		{
			return new GetPortableAccountResponse ();
		}
		/// <summary>
		/// The bool is returned boxed. Any index other than 0 or 1 returns null, the same as an Id
		/// that isn't set.
		/// </summary>
		object GeneratedCommon.Reflection.IRecordAccessor.Get (int index)
		{
			switch (index) {
				case 0:  return this.Id;
				case 1:  return this.CanChangeId;
			}
			return null;
		}

		/// <summary>
		/// Case 1 throws when value is null or not a bool, because the cast unboxes it. Case 0
		/// accepts null.
		/// </summary>
		void GeneratedCommon.Reflection.IRecordAccessor.Set (int index, object value)
		{
			switch (index) {
				case 0: this.Id = (string)value; break;
				case 1: this.CanChangeId = (bool)value; break;
			}
		}
	}
}
