/*
 * Carries a single integer id as a request record, registered with one numeric field at index 0
 * that both the object and the number accessors serve.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public struct NotifyAllianceBoardItemRequest : IRecordAccessor, IRecordNumberAccessor
	{
		public int Id { get; set; }

		public NotifyAllianceBoardItemRequest(int id)
		{
			Id = id;
		}

		static NotifyAllianceBoardItemRequest()
		{
			TypeRepository.Register(
				typeof(NotifyAllianceBoardItemRequest),
				new ComplexTypeInfo(
					typeof(NotifyAllianceBoardItemRequest),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(int), "id", 0, true),
					},
				-91589969, () => new NotifyAllianceBoardItemRequest(), null));
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Id;
				default: return null;
			}
		}

		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				case 0: return Id;
				default: return default(Number);
			}
		}

		/// <summary>
		/// Because this is a struct, Set and SetNumber called through the interface change the
		/// boxed copy the caller holds, not the original variable.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Id = (int)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 0: Id = value; break;
			}
		}
	}
}
