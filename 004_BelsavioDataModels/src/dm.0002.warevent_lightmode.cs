/*
 * Describes a light-mode war event as a seven-field record and registers that layout with
 * TypeRepository, so generic code can create and fill instances by field index. The static
 * constructor pairs each wire name with an index. New supplies an empty instance, and
 * IRecordAccessor.Get and Set read and write the properties through those same indices. The sync
 * repository arrives through SetRepository.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    /// <summary>ライトモードイベント</summary>
    public class WarEventLightMode : WarEvent, IRecordAccessor, IDependent<SyncRepository>
    {
        /// <summary>instance_typeの値を返します。</summary>
        public override WarEventType Discriminator { get { return WarEventType.LightMode; } }
        
        /// <summary>新しい<see cref="WarEventLightMode"/>のインスタンスを初期化します。</summary>
        public WarEventLightMode()
        {
        }
        
        /// <summary>新しい<see cref="WarEventLightMode"/>のインスタンスを初期化します。</summary>
        public WarEventLightMode(int id, System.DateTimeOffset startDate, System.DateTimeOffset endDate, bool isVisible, string description, string fieldBgmName, int imageId)
        {
            // Each argument is stored as given with no check, so nothing ties EndDate to StartDate
            // or restricts ImageId to any range.
            Id = id;
            StartDate = startDate;
            EndDate = endDate;
            IsVisible = isVisible;
            Description = description;
            FieldBgmName = fieldBgmName;
            ImageId = imageId;
        }
        
        /// <summary>別の<see cref="WarEventLightMode"/>の値を利用して<see cref="WarEventLightMode"/>の新しいインスタンスを初期化します。</summary>
        public WarEventLightMode(WarEventLightMode x)
            : this(x.Id, x.StartDate, x.EndDate, x.IsVisible, x.Description, x.FieldBgmName, x.ImageId)
        {
        }
        
        /// <summary>
        /// This runs once, before the first instance is created or a static member is used, so the
        /// registration happens the first time the type is touched. The indices 0 to 6 in the field
        /// list must stay in step with the switch cases in Get and Set, or a field would be read
        /// into or written from the wrong property.
        /// </summary>
        static WarEventLightMode()
        {
            TypeRepository.Register(typeof(WarEventLightMode), new MergedChildTypeInfo(
                typeof(WarEventLightMode),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), "id", 0),
                    new RecordFieldInfo(typeof(System.DateTimeOffset), "start_date", 1),
                    new RecordFieldInfo(typeof(System.DateTimeOffset), "end_date", 2),
                    new RecordFieldInfo(typeof(bool), "is_visible", 3),
                    new RecordFieldInfo(typeof(string), "description", 4),
                    new RecordFieldInfo(typeof(string), "field_bgm_name", 5),
                    new RecordFieldInfo(typeof(int), "image_id", 6),
                },
                1410606808,
                New,
                4,
                null));
        }
        
        /// <summary>
        /// Passed to the type info as the factory for empty instances, which are then filled one
        /// field at a time through Set.
        /// </summary>
        private static WarEventLightMode New()
        {
            return new WarEventLightMode();
        }
        
        object IRecordAccessor.Get(int index)
        {
            // For example, index 4 returns Description. Value-typed fields come back boxed, and
            // any index outside 0 to 6 falls through to null.
            switch(index)
            {
            case 0:
                return Id;
            case 1:
                return StartDate;
            case 2:
                return EndDate;
            case 3:
                return IsVisible;
            case 4:
                return Description;
            case 5:
                return FieldBgmName;
            case 6:
                return ImageId;
            }
            return null;
        }
        
        void IRecordAccessor.Set(int index, object value)
        {
            // The casts unbox, so a null or a value of another type throws for the int,
            // DateTimeOffset and bool slots; an index outside 0 to 6 is silently ignored.
            switch(index)
            {
            case 0:
                Id = (int)value;
                break;
            case 1:
                StartDate = (System.DateTimeOffset)value;
                break;
            case 2:
                EndDate = (System.DateTimeOffset)value;
                break;
            case 3:
                IsVisible = (bool)value;
                break;
            case 4:
                Description = (string)value;
                break;
            case 5:
                FieldBgmName = (string)value;
                break;
            case 6:
                ImageId = (int)value;
                break;
            }
        }

        /// <summary>
        /// This only keeps the reference; the class passes it on to no other object.
        /// </summary>
        void IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
        }
    }
}
