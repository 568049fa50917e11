/*
 * Groups three arrays of FriendshipVoiceLevelRangeMaster, named greeting, reaction and persistent,
 * under one hour value. The record layer maps hour to field 0 and the three arrays to fields 1 to
 * 3, creating instances through New and filling them with Set. The constructors pass every array
 * element through DeepClone, while Set stores arrays exactly as given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ValiantHourlyVoice : IRecordAccessor
    {
        /// <summary>
        /// No range check applies here; any int is stored as given.
        /// </summary>
        public int Hour { get; set; }
        public FriendshipVoiceLevelRangeMaster[] Greeting { get; set; }
        public FriendshipVoiceLevelRangeMaster[] Reaction { get; set; }
        public FriendshipVoiceLevelRangeMaster[] Persistent { get; set; }

        public ValiantHourlyVoice()
        {}

        public ValiantHourlyVoice(int hour, System.Collections.Generic.IEnumerable<FriendshipVoiceLevelRangeMaster> greeting, System.Collections.Generic.IEnumerable<FriendshipVoiceLevelRangeMaster> reaction, System.Collections.Generic.IEnumerable<FriendshipVoiceLevelRangeMaster> persistent)
        {
            Hour = hour;
            // Each array is handled on its own. If greeting holds two entries, reaction is null
            // and persistent is empty, then Greeting gets a two-element array, Reaction stays null
            // and Persistent becomes an empty array.
            if (greeting != null) this.Greeting = ((IEnumerable<FriendshipVoiceLevelRangeMaster>)greeting).Select(a => a.DeepClone()).ToArray();
            if (reaction != null) this.Reaction = ((IEnumerable<FriendshipVoiceLevelRangeMaster>)reaction).Select(a => a.DeepClone()).ToArray();
            if (persistent != null) this.Persistent = ((IEnumerable<FriendshipVoiceLevelRangeMaster>)persistent).Select(a => a.DeepClone()).ToArray();
        }
        /// <summary>
        /// Reuses the field-wise constructor, so the copy's arrays are new arrays whose elements
        /// come from DeepClone.
        /// </summary>
        public ValiantHourlyVoice(ValiantHourlyVoice x) : this(x.Hour, x.Greeting, x.Reaction, x.Persistent) {}

        static ValiantHourlyVoice()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ValiantHourlyVoice), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(global::Belsavio.DataModels.ValiantHourlyVoice), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "hour", 0),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.FriendshipVoiceLevelRangeMaster[]), "greeting", 1),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.FriendshipVoiceLevelRangeMaster[]), "reaction", 2),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.FriendshipVoiceLevelRangeMaster[]), "persistent", 3)}, -604566670, new Func<object>(New), null));
        }

        static object New() => new ValiantHourlyVoice();

        object IRecordAccessor.Get(int index)

        {
            switch (index)

            {
                case 0: return Hour;
                case 1: return Greeting;
                case 2: return Reaction;
                case 3: return Persistent;
            }

            // Any index outside 0 to 3 returns null, which looks the same as a null array.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)

        {
            switch (index)

            {
                // Each case unboxes or casts to the declared type. A wrong type throws
                // InvalidCastException, and null at index 0 throws NullReferenceException.
                case 0: Hour = (int)value; break;
                case 1: Greeting = (global::Belsavio.DataModels.FriendshipVoiceLevelRangeMaster[])value; break;
                case 2: Reaction = (global::Belsavio.DataModels.FriendshipVoiceLevelRangeMaster[])value; break;
                case 3: Persistent = (global::Belsavio.DataModels.FriendshipVoiceLevelRangeMaster[])value; break;
            }
        }
    }

}
