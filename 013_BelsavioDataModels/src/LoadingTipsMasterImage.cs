/*
 * Models the image kind of loading tip: the four inherited fields plus an image id at index 4. The
 * static constructor registers these five fields with TypeRepository along with a factory. The
 * re-implemented accessors extend the base switches by one index, so both interface paths reach
 * ImageId.
 */
using System;
using WelneLio.Inventories;
using System.ComponentModel;
using static System.Nullable;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
[assembly: TypeRegistration(typeof(Belsavio.DataModels.LoadingTipsMaster))]
namespace Belsavio.DataModels
{
    public class LoadingTipsMasterImage: LoadingTipsMaster, IRecordAccessor, IRecordNumberAccessor
    {
        static LoadingTipsMasterImage()
        {
            // Its layout is the DramaActor layout without voice_name, so index 5 does not exist
            // for this type.
            TypeRepository.Register(typeof(LoadingTipsMasterImage),
                new MergedChildTypeInfo(typeof(LoadingTipsMasterImage), new RecordFieldInfo [] {
                    new RecordFieldInfo(typeof(Int32), "id", 0, true),
        new RecordFieldInfo(typeof(String), "name", 1, false),
        new RecordFieldInfo(typeof(String), "description", 2, false),
        new RecordFieldInfo(typeof(Nullable<Double>), "duration", 3, true),
        new RecordFieldInfo(typeof(Int32), "image_id", 4, true),

                },
                    48152607,
                    () => new LoadingTipsMasterImage(),
                    2,
                    null
                ));
        }

        /// <summary>
        /// Matches the Image case in LoadingTipsMaster.New.
        /// </summary>
        public override LoadingTipsMasterType Discriminator => LoadingTipsMasterType.Image;

        public Int32 ImageId { get; set; }
        public LoadingTipsMasterImage()
        {
        }

        public LoadingTipsMasterImage(Int32 id, String name, String description, Nullable<Double> duration, Int32 imageId)
        {
            this.Id = id;
            this.Name = name;
            this.Description = description;
            this.Duration = duration;
            this.ImageId = imageId;
        }

        #region IRecordAccessor Members

        /// <summary>
        /// For example, Get(4) returns the boxed ImageId, and Get(5) returns null because this type
        /// has no fifth index.
        /// </summary>
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
        case 1: return Name;
        case 2: return Description;
        case 3: return Duration;
        case 4: return ImageId;

                default: return null;
            }
        }
        /// <summary>
        /// Covers exactly the indices registered with a true flag: 0, 3 and 4.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
        case 3: return Duration;
        case 4: return ImageId;

                default: return default;
            }
        }

        /// <summary>
        /// Unboxing null for index 4 throws NullReferenceException, and an index above 4 is
        /// silently ignored.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (Int32)value; break;
        case 1: Name = (String)value; break;
        case 2: Description = (String)value; break;
        case 3: Duration = (Nullable<Double>)value; break;
        case 4: ImageId = (Int32)value; break;

            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = value; break;
        case 3: Duration = value; break;
        case 4: ImageId = value; break;

            }
        }
        #endregion
    }
}
