/*
 * Groups the voice entries for one hour: the hour number plus three arrays of level-range entries
 * named greeting, reaction and persistent. The static constructor registers this four-field
 * layout, and the indexed accessors follow it. Only the hour is exposed as a number. The class has
 * no identity and no repository link, so it is plain data read and written through the reflection
 * interfaces.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System;

namespace Belsavio.DataModels
{
    public class ValiantHourlyVoice : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor
    {
        /// <summary>
        /// No range is enforced here; any int is stored.
        /// </summary>
        public Int32 Hour { get; set; }
        
        public FriendshipVoiceLevelRangeMaster[] Greeting { get; set; }
        
        public FriendshipVoiceLevelRangeMaster[] Reaction { get; set; }
        
        public FriendshipVoiceLevelRangeMaster[] Persistent { get; set; }
        
        public ValiantHourlyVoice()
        {
        }
        
        public ValiantHourlyVoice(
            Int32 hour
            , FriendshipVoiceLevelRangeMaster[] greeting
            , FriendshipVoiceLevelRangeMaster[] reaction
            , FriendshipVoiceLevelRangeMaster[] persistent
        )
        {
            Hour = hour;
            Greeting = greeting;
            Reaction = reaction;
            Persistent = persistent;
        }
        
        static ValiantHourlyVoice()
        {
            // The three arrays share one element type and differ only by name and index, 1 to 3 in
            // the order greeting, reaction, persistent.
            TypeRepository.Register(typeof(ValiantHourlyVoice),
                new ComplexTypeInfo(typeof(ValiantHourlyVoice),
                    new RecordFieldInfo[]{
                        new RecordFieldInfo(typeof(Int32), "hour", 0, true),
                        new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "greeting", 1, false),
                        new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "reaction", 2, false),
                        new RecordFieldInfo(typeof(FriendshipVoiceLevelRangeMaster[]), "persistent", 3, false)
                    },
                    -127347876,
                    () => new ValiantHourlyVoice()
                    , null
                )
            );
        }
        
        object GeneratedCommon.Reflection.IRecordAccessor.Get(Int32 index) => index switch
        {
            0 => Hour,
            1 => Greeting,
            2 => Reaction,
            3 => Persistent,
            _ => null
        };
        
        /// <summary>
        /// Only index 0 is numeric. The three arrays read as the default Number here, and SetNumber
        /// below ignores them.
        /// </summary>
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(Int32 index) => index switch
        {
            0 => (Number)Hour,
            _ => default(Number)
        }
        ;
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(Int32 index, Object value)
        {
            switch(index)
            {
                case 0:
                    Hour = (Int32)value;
                    break;
                case 1:
                    // Each array is stored by reference exactly as passed, and null is accepted
                    // for any of the three.
                    Greeting = (FriendshipVoiceLevelRangeMaster[])value;
                    break;
                case 2:
                    Reaction = (FriendshipVoiceLevelRangeMaster[])value;
                    break;
                case 3:
                    Persistent = (FriendshipVoiceLevelRangeMaster[])value;
                    break;
                default: break;
            };
        }
        
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch(index)
            {
                case 0:
                    Hour = (Int32)value;
                    break;
                default: break;
            };
        }
    }

}
