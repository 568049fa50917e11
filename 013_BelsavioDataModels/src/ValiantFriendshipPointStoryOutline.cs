/*
 * Describes one friendship story entry: id, title, type, optional episode number, status, sort
 * order and its list of unlock conditions. The registered layout gives seven fields indexed 0 to
 * 6, and the indexed accessors follow it. GetNumber and SetNumber cover only the numeric and enum
 * fields. Conditions holds instances of the abstract condition base, so each element can be any of
 * its concrete kinds.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
using System;

namespace Belsavio.DataModels
{
    public class ValiantFriendshipPointStoryOutline : GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, WelneLio.Inventories.IIdentifiable
    {
        public Int32 Id { get; set; }
        
        public String Title { get; set; }
        
        public ValiantFriendshipPointStoryType Type { get; set; }
        
        /// <summary>
        /// Nullable, so an entry can have no episode number at all.
        /// </summary>
        public Int32? EpisodeNumber { get; set; }
        
        public ValiantFriendshipPointStoryStatus Status { get; set; }
        
        public Int32 Order { get; set; }
        
        /// <summary>
        /// Elements are typed as the abstract base; each element's concrete kind is told by its
        /// Discriminator.
        /// </summary>
        public ValiantFriendshipPointStoryCondition[] Conditions { get; set; }
        
        public ValiantFriendshipPointStoryOutline()
        {
        }
        
        public ValiantFriendshipPointStoryOutline(
            Int32 id
            , String title
            , ValiantFriendshipPointStoryType type
            , Int32? episodeNumber
            , ValiantFriendshipPointStoryStatus status
            , Int32 order
            , ValiantFriendshipPointStoryCondition[] conditions
        )
        {
            Id = id;
            Title = title;
            Type = type;
            EpisodeNumber = episodeNumber;
            Status = status;
            Order = order;
            Conditions = conditions;
        }
        
        static ValiantFriendshipPointStoryOutline()
        {
            // The two enum fields and the nullable int are registered with their own types, and
            // all three carry true as the last flag, like the plain ints.
            TypeRepository.Register(typeof(ValiantFriendshipPointStoryOutline),
                new ComplexTypeInfo(typeof(ValiantFriendshipPointStoryOutline),
                    new RecordFieldInfo[]{
                        new RecordFieldInfo(typeof(Int32), "id", 0, true),
                        new RecordFieldInfo(typeof(String), "title", 1, false),
                        new RecordFieldInfo(typeof(ValiantFriendshipPointStoryType), "type", 2, true),
                        new RecordFieldInfo(typeof(Int32?), "episode_number", 3, true),
                        new RecordFieldInfo(typeof(ValiantFriendshipPointStoryStatus), "status", 4, true),
                        new RecordFieldInfo(typeof(Int32), "order", 5, true),
                        new RecordFieldInfo(typeof(ValiantFriendshipPointStoryCondition[]), "conditions", 6, false)
                    },
                    1088023237,
                    () => new ValiantFriendshipPointStoryOutline()
                    , null
                )
            );
        }
        
        object GeneratedCommon.Reflection.IRecordAccessor.Get(Int32 index) => index switch
        {
            0 => Id,
            1 => Title,
            2 => Type,
            3 => EpisodeNumber,
            4 => Status,
            5 => Order,
            6 => Conditions,
            _ => null
        };
        
        /// <summary>
        /// Indexes 1 and 6 are left out because title and conditions aren't numbers, so they fall
        /// through to the default Number like any unknown index. Enums pass through Int32 first, so
        /// a Status becomes its int value before becoming a Number.
        /// </summary>
        Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber(Int32 index) => index switch
        {
            0 => (Number)Id,
            2 => (Number)(Int32)Type,
            3 => (Number)EpisodeNumber,
            4 => (Number)(Int32)Status,
            5 => (Number)Order,
            _ => default(Number)
        }
        ;
        
        void GeneratedCommon.Reflection.IRecordAccessor.Set(Int32 index, Object value)
        {
            switch(index)
            {
                case 0:
                    Id = (Int32)value;
                    break;
                case 1:
                    Title = (String)value;
                    break;
                case 2:
                    Type = (ValiantFriendshipPointStoryType)value;
                    break;
                case 3:
                    // The nullable cast lets a null value clear the episode number, while a boxed
                    // int sets it.
                    EpisodeNumber = (Int32?)value;
                    break;
                case 4:
                    Status = (ValiantFriendshipPointStoryStatus)value;
                    break;
                case 5:
                    Order = (Int32)value;
                    break;
                case 6:
                    Conditions = (ValiantFriendshipPointStoryCondition[])value;
                    break;
                default: break;
            };
        }
        
        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber(Int32 index, Number value)
        {
            switch(index)
            {
                case 0:
                    Id = (Int32)value;
                    break;
                case 2:
                    // The int taken from the Number is cast to the enum without a range check, so
                    // a value with no named member is stored as is.
                    Type = (ValiantFriendshipPointStoryType)(Int32)value;
                    break;
                case 3:
                    EpisodeNumber = (Int32?)value;
                    break;
                case 4:
                    Status = (ValiantFriendshipPointStoryStatus)(Int32)value;
                    break;
                case 5:
                    Order = (Int32)value;
                    break;
                default: break;
            };
        }
        
        /// <summary>
        /// Implemented explicitly so inventory code gets an Identity built from the int Id.
        /// </summary>
        Identity WelneLio.Inventories.IIdentifiable.Id => Id.ToIdentity();
    }

}
