/*
 * Describes one mission inside a serial code campaign, carrying its id, name, description, serial
 * code and end date. As a class, it is built by the registered factory through its empty
 * constructor, and each field is read and written by slot 0 to 4. Only the id is numeric, so only
 * slot 0 goes through GetNumber and SetNumber. The id also serves as the Identity for
 * IIdentifiable.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Guid = System.Guid;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class SerialCodeMission : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public string SerialCode { get; set; }
		public DateTimeOffset EndDate { get; set; }
		public SerialCodeMission()
		{
		}
		public SerialCodeMission(int id, string name, string description, string serialCode, DateTimeOffset endDate)
		{
			Id = id;
			Name = name;
			Description = description;
			SerialCode = serialCode;
			EndDate = endDate;
		}
		static SerialCodeMission()
		{
			TypeRepository.Register(typeof(SerialCodeMission), new ComplexTypeInfo(typeof(SerialCodeMission), new[] {
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(string), "name", 1),
				new RecordFieldInfo(typeof(string), "description", 2),
				new RecordFieldInfo(typeof(string), "serial_code", 3),
				new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 4),
			}, -365637722, () => new SerialCodeMission()));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
			case 0: return Id;
			case 1: return Name;
			case 2: return Description;
			case 3: return SerialCode;
			case 4: return EndDate;
			default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index) {
			case 0: return Id;
			default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
			case 0: Id = (int)value; break;
			case 1: Name = (string)value; break;
			case 2: Description = (string)value; break;
			case 3: SerialCode = (string)value; break;
			// Unboxing throws if value is null here, since DateTimeOffset is a value type; the
			// three string slots accept null.
			case 4: EndDate = (DateTimeOffset)value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index) {
			case 0: Id = (int)value; break;
			}
		}
		Identity IIdentifiable.Id
		{
			// The identity is converted on every read from the current Id, so changing Id changes
			// the identity too.
			get { return Id.ToIdentity(); }
		}
	}
}
