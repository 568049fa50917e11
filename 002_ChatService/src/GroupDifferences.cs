/*
 * Describes a change in group membership as lists of added and removed user-group pairs, and packs
 * it into a binary form that starts with a 32-bit type tag. When exactly one item is added and the
 * removed list is empty, or the reverse, the tag selects a compact single-item layout; every other
 * case writes two count-prefixed arrays. Deserialization reads the tag first and rebuilds the
 * lists, leaving the unused side null for single-item data.
 */
using System;
using System.Linq;
using System.Text;
using Utf8Utils.Text;

namespace ChatService
{
    public struct GroupDifferences
    {
        /// <summary>
        /// One user and one group, written as a 4-byte UserId followed by a length-prefixed
        /// GroupId.
        /// </summary>
        public struct Item
        {
            public int UserId;
            public Utf8ArraySegment GroupId; // #groupid or hash(watchKey)

            /// <summary>
            /// 4 bytes UserId plus 4 bytes length prefix, then the group id bytes.
            /// </summary>
            public int GetSerializationSize()
            {
                return 8 + GroupId.Utf8.Count;
            }

            public static int GetSerializationArraySize(Item[] datas)
            {
                // A null array counts as an empty one and adds only its 4-byte count.
                return sizeof(int) + (datas?.Sum(x => x.GetSerializationSize()) ?? 0);
            }

            public unsafe byte* SerializeTo(byte* ptr)
            {
                *((int*)ptr) = UserId;
                ptr += 4;

                ptr = SerializeHelper.SerializeTo(GroupId, ptr);
                return ptr;
            }

            public static unsafe byte* SerializeArrayTo(Item[] datas, byte* ptr)
            {
                *((int*)ptr) = (datas != null) ? datas.Length : 0;
                ptr += 4;

                if (datas != null)
                {
                    foreach (var item in datas)
                    {
                        ptr = item.SerializeTo(ptr);
                    }
                }

                return ptr;
            }

            public static Item Create(byte[] data, ref int offset)
            {
                var item = new Item();
                item.DeserializeFrom(data, ref offset);
                return item;
            }

            public void DeserializeFrom(byte[] data, ref int offset)
            {
                this.UserId = SerializeHelper.GetInt32(data, offset);
                offset += sizeof(int);
                this.GroupId = SerializeHelper.GetString(data, ref offset);
            }

            public static Item[] DeserializeArrayFrom(byte[] data, ref int offset)
            {
                var length = SerializeHelper.GetInt32(data, offset);
                offset += 4;

                // A zero count comes back as null rather than an empty array, so an empty list
                // reads back as null.
                if (length == 0) return null;
                // Each item needs at least 8 bytes (UserId plus an empty length prefix), which
                // bounds the count by the bytes left before allocating; with 40 bytes left, at
                // most 5 items are accepted.
                if (length < 0 || length > (data.Length - offset) / (sizeof(int) * 2)) throw new ArgumentOutOfRangeException(nameof(data));

                var items = new Item[length];
                for (int i = 0; i < length; i++) items[i].DeserializeFrom(data, ref offset);
                return items;
            }
        }

        /// <summary>
        /// The leading tag of every serialized difference; its integer values are part of the
        /// binary format.
        /// </summary>
        enum SerializationType : int
        {
            AddSingleItem = 0,
            RemoveSingleItem = 1,
            MultipleItems = 2
        }

        public Item[] AddedItems; // optimize, when 1.
        public Item[] RemovedItems; // optimize, when 1.

        public int GetSerializationSize()
        {
            // Counts the tag plus both counted arrays, which is the size of the multiple-item
            // layout.
            return sizeof(int) + Item.GetSerializationArraySize(AddedItems) + Item.GetSerializationArraySize(RemovedItems);
        }

        public static int GetSingleSerializationSize(Item item)
        {
            // The tag plus one item; a 6-byte group id gives 4 + 8 + 6 = 18 bytes.
            return sizeof(int) + item.GetSerializationSize();
        }

        public unsafe byte[] Serialize()
        {
            var size = GetSerializationSize();
            var data = new byte[size];
            fixed (void* p = &data[0])
            {
                SerializeTo((byte*)p);
            }
            return data;
        }

        public unsafe byte* SerializeTo(byte* ptr)
        {
            // A ?. comparison is false for a null list, so only a non-null empty list on the other
            // side selects a single-item layout; AddedItems null with one removed item takes the
            // multiple-item branch. For example, Added = [] and Removed = [x] writes tag 1 and
            // then x.
            if (AddedItems?.Length == 0 && RemovedItems?.Length == 1)
            {
                ptr = SerializeTo(ptr, SerializationType.RemoveSingleItem, RemovedItems[0]);
            }
            else if (AddedItems?.Length == 1 && RemovedItems?.Length == 0)
            {
                ptr = SerializeTo(ptr, SerializationType.AddSingleItem, AddedItems[0]);
            }
            else
            {
                *((int*)ptr) = (int)SerializationType.MultipleItems;
                ptr += 4;

                // Added items come first, then removed ones, the order DeserializeFrom reads them
                // in.
                ptr = Item.SerializeArrayTo(AddedItems, ptr);
                ptr = Item.SerializeArrayTo(RemovedItems, ptr);
            }

            return ptr;
        }

        /// <summary>
        /// Writes one added item without building a GroupDifferences; the bytes equal those
        /// SerializeTo writes for one added item and an empty removed list.
        /// </summary>
        public static unsafe byte[] SerializeAdd(Item item)
        {
            var size = GetSingleSerializationSize(item);
            var data = new byte[size];
            fixed (void* p = &data[0])
            {
                SerializeTo((byte*)p, SerializationType.AddSingleItem, item);
            }
            return data;
        }

        static unsafe byte* SerializeTo(byte* ptr, SerializationType type, Item item)
        {
            *((int*)ptr) = (int)type;
            ptr += 4;
            ptr = item.SerializeTo(ptr);
            return ptr;
        }

        /// <summary>
        /// The counterpart of SerializeAdd, using the removal tag.
        /// </summary>
        public static unsafe byte[] SerializeRemove(Item item)
        {
            var size = GetSingleSerializationSize(item);
            var data = new byte[size];
            fixed (void* p = &data[0])
            {
                SerializeTo((byte*)p, SerializationType.RemoveSingleItem, item);
            }
            return data;
        }

        public static GroupDifferences Deserialize(byte[] data)
        {
            var item = new GroupDifferences();
            item.DeserializeFrom(data);
            return item;
        }

        public void DeserializeFrom(byte[] data)
        {
            int offset = 0;
            this.DeserializeFrom(data, ref offset);
        }

        public void DeserializeFrom(byte[] data, ref int offset)
        {
            // The tag is read before anything else, and its value decides how much of data is
            // consumed.
            var type = (SerializationType)SerializeHelper.GetInt32(data, offset);
            offset += sizeof(int);

            switch (type)
            {
                case SerializationType.AddSingleItem:
                    this.AddedItems = new[] { Item.Create(data, ref offset) };
                    this.RemovedItems = null;
                    break;
                case SerializationType.RemoveSingleItem:
                    this.AddedItems = null;
                    this.RemovedItems = new[] { Item.Create(data, ref offset) };
                    break;
                case SerializationType.MultipleItems:
                    this.AddedItems = Item.DeserializeArrayFrom(data, ref offset);
                    this.RemovedItems = Item.DeserializeArrayFrom(data, ref offset);
                    break;
                default:
                    // A tag outside the three known values stops deserialization with an
                    // exception, leaving offset just past the tag.
                    throw new NotImplementedException(type.ToString());
            }
        }
    }
}
