/*
 * Describes a serial code campaign by its id, name text id, image id, end time and missions, and
 * registers these five fields with TypeRepository so record-based code can create it through New
 * and access the fields by index. The constructors deep-clone the missions, while
 * IRecordAccessor.Set stores whatever array it is given. IIdentifiable exposes the int id as an
 * Identity.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class SerialCodeCampaignDetail : IRecordAccessor, IIdentifiable
    {
        /// <summary>
        /// キャンペーンID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// キャンペーン名のマスターテキストID
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 画像ID
        /// </summary>
        public int ImageId { get; set; }

        /// <summary>
        /// キャンペーンの終了日時
        /// </summary>
        public DateTimeOffset EndDate { get; set; }

        /// <summary>
        /// キャンペーンに属するミッション
        /// </summary>
        public SerialCodeMission[] Missions { get; set; }

        public SerialCodeCampaignDetail()
        {
        }

        public SerialCodeCampaignDetail(int id, string name, int imageId, DateTimeOffset endDate, IEnumerable<SerialCodeMission> missions)
        {
            Id = id;
            Name = name;
            ImageId = imageId;
            EndDate = endDate;
            // Each mission is cloned into a new array, so later edits to the passed missions do
            // not reach this object; a null sequence leaves Missions null.
            if (missions != null) Missions = missions.Select(a => a.DeepClone()).ToArray();
        }

        /// <summary>
        /// Because the chained constructor clones Missions, the copy owns its own mission objects;
        /// Name is a string and is shared, which is harmless because strings are immutable.
        /// </summary>
        public SerialCodeCampaignDetail(SerialCodeCampaignDetail x) : this(x.Id, x.Name, x.ImageId, x.EndDate, x.Missions)
        {
        }

        static SerialCodeCampaignDetail()
        {
            TypeRepository.Register(typeof(SerialCodeCampaignDetail), new ComplexTypeInfo(typeof(SerialCodeCampaignDetail), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0),
                new RecordFieldInfo(typeof(string), "name", 1),
                new RecordFieldInfo(typeof(int), "image_id", 2),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 3),
                new RecordFieldInfo(typeof(SerialCodeMission[]), "missions", 4),
            }, 670956684, New, (Func<object, IRecordAccessor>)null));
        }

        private static SerialCodeCampaignDetail New() => new SerialCodeCampaignDetail();

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Name;
                case 2: return ImageId;
                case 3: return EndDate;
                case 4: return Missions;
                default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Name = (string)value; break;
                case 2: ImageId = (int)value; break;
                case 3: EndDate = (DateTimeOffset)value; break;
                // Stores the array reference as it is, with no clone, so the caller and this
                // object share the array.
                case 4: Missions = (SerialCodeMission[])value; break;
            }
        }

        #endregion

        #region IIdentifiable

        /// <summary>
        /// Converts through the explicit int-to-Identity conversion each time the property is read.
        /// </summary>
        Identity IIdentifiable.Id { get => (Identity)Id; }

        #endregion
    }
}
