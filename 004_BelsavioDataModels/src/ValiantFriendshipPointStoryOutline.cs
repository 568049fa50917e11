/*
 * Describes one friendship-point story entry: an id, a title, an optional type and episode number,
 * a status, an ordering value and a list of unlock conditions. The record layer reads and writes
 * these as fields 0 to 6, in the order the static constructor registers them. The id is also
 * exposed through IIdentifiable. The conditions array can hold any mix of the Level, Read and
 * RewardPlan subclasses under their abstract base type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class ValiantFriendshipPointStoryOutline : IRecordAccessor, IIdentifiable
    {
        public int Id { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Null means no type was given. Get at index 2 then returns null, because boxing an empty
        /// nullable gives null.
        /// </summary>
        public ValiantFriendshipPointStoryType? Type { get; set; }
        public int? EpisodeNumber { get; set; }
        public ValiantFriendshipPointStoryStatus Status { get; set; }
        public int Order { get; set; }
        public ValiantFriendshipPointStoryCondition[] Conditions { get; set; }

        public ValiantFriendshipPointStoryOutline()
        {}

        public ValiantFriendshipPointStoryOutline(int id, string title, ValiantFriendshipPointStoryType? type, int? episodeNumber, ValiantFriendshipPointStoryStatus status, int order, System.Collections.Generic.IEnumerable<ValiantFriendshipPointStoryCondition> conditions)
        {
            Id = id;
            Title = title;
            Type = type;
            EpisodeNumber = episodeNumber;
            Status = status;
            Order = order;
            // Only the conditions pass through DeepClone; strings, enums and numbers are stored as
            // given. A null sequence leaves Conditions null.
            if (conditions != null) this.Conditions = ((IEnumerable<ValiantFriendshipPointStoryCondition>)conditions).Select(a => a.DeepClone()).ToArray();
        }
        /// <summary>
        /// Reuses the field-wise constructor, so the copy gets a new Conditions array built from
        /// DeepClone results.
        /// </summary>
        public ValiantFriendshipPointStoryOutline(ValiantFriendshipPointStoryOutline x) : this(x.Id, x.Title, x.Type, x.EpisodeNumber, x.Status, x.Order, x.Conditions) {}

        static ValiantFriendshipPointStoryOutline()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryOutline), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryOutline), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "id", 0),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "title", 1),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryType?), "type", 2),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int?), "episode_number", 3),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryStatus), "status", 4),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "order", 5),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ValiantFriendshipPointStoryCondition[]), "conditions", 6)}, -1767536630, new Func<object>(New), null));
        }

        static object New() => new ValiantFriendshipPointStoryOutline();

        object IRecordAccessor.Get(int index)

        {
            switch (index)

            {
                case 0: return Id;
                case 1: return Title;
                // For Type and EpisodeNumber, a null result means the value is absent, which looks
                // the same as an unknown index.
                case 2: return Type;
                case 3: return EpisodeNumber;
                case 4: return Status;
                case 5: return Order;
                case 6: return Conditions;
            }

            // Indexes outside 0 to 6 return null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)

        {
            switch (index)

            {
                case 0: Id = (int)value; break;
                case 1: Title = (string)value; break;
                case 2: Type = (global::Belsavio.DataModels.ValiantFriendshipPointStoryType?)value; break;
                // Unboxing to int? accepts either null or a boxed int; a boxed long such as 3L
                // throws InvalidCastException.
                case 3: EpisodeNumber = (int?)value; break;
                case 4: Status = (global::Belsavio.DataModels.ValiantFriendshipPointStoryStatus)value; break;
                case 5: Order = (int)value; break;
                // Set stores the array itself, without the DeepClone the constructor applies, so
                // the caller and this instance share it.
                case 6: Conditions = (global::Belsavio.DataModels.ValiantFriendshipPointStoryCondition[])value; break;
            }
        }

        /// <summary>
        /// Relies on an implicit conversion from int to Identity.
        /// </summary>
        Identity IIdentifiable.Id => Id;
    }

}
