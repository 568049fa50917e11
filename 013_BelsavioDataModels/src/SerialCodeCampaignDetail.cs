/*
 * Describes one serial code campaign: its id, name, image id, end date and the missions it
 * contains. Unlike the request and response structs, this is a class, so the registered factory
 * builds it with new, and writes made through the interface change the object itself. Fields map
 * to slots 0 to 4. The two int slots, 0 and 2, also go through GetNumber and SetNumber, and
 * IIdentifiable exposes Id as an Identity.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using Guid = System.Guid;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
	public class SerialCodeCampaignDetail : IRecordAccessor, IRecordNumberAccessor, IIdentifiable
	{
		public int Id { get; set; }
		public string Name { get; set; }
		public int ImageId { get; set; }
		public DateTimeOffset EndDate { get; set; }
		public SerialCodeMission[] Missions { get; set; }
		/// <summary>
		/// Leaves every field at its default; it is the constructor used by the factory passed to
		/// TypeRepository.
		/// </summary>
		public SerialCodeCampaignDetail()
		{
		}
		public SerialCodeCampaignDetail(int id, string name, int imageId, DateTimeOffset endDate, SerialCodeMission[] missions)
		{
			Id = id;
			Name = name;
			ImageId = imageId;
			EndDate = endDate;
			Missions = missions;
		}
		static SerialCodeCampaignDetail()
		{
			TypeRepository.Register(typeof(SerialCodeCampaignDetail), new ComplexTypeInfo(typeof(SerialCodeCampaignDetail), new[] {
				new RecordFieldInfo(typeof(int), "id", 0, true),
				new RecordFieldInfo(typeof(string), "name", 1),
				new RecordFieldInfo(typeof(int), "image_id", 2, true),
				new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 3),
				new RecordFieldInfo(typeof(SerialCodeMission[]), "missions", 4),
			}, 1639354168, () => new SerialCodeCampaignDetail()));
		}
		object IRecordAccessor.Get(int index)
		{
			switch (index) {
			case 0: return Id;
			case 1: return Name;
			case 2: return ImageId;
			case 3: return EndDate;
			case 4: return Missions;
			default: return null;
			}
		}
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			// Slots 1, 3 and 4 are not numbers, so they fall to the default Number, just as an
			// index out of range does.
			switch (index) {
			case 0: return Id;
			case 2: return ImageId;
			default: return default(Number);
			}
		}
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index) {
			case 0: Id = (int)value; break;
			case 1: Name = (string)value; break;
			case 2: ImageId = (int)value; break;
			case 3: EndDate = (DateTimeOffset)value; break;
			case 4: Missions = (SerialCodeMission[])value; break;
			}
		}
		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index) {
			case 0: Id = (int)value; break;
			case 2: ImageId = (int)value; break;
			}
		}
		Identity IIdentifiable.Id
		{
			get { return Id.ToIdentity(); }
		}
	}
}
