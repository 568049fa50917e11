/*
 * Models the drama-actor kind of loading tip: the four inherited fields plus an image id and a
 * voice name. Its static constructor registers all six fields with TypeRepository together with a
 * factory for empty instances. The type re-implements both accessor interfaces, so that
 * index-based access through them reaches indices 4 and 5 as well as the base fields.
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
    public class LoadingTipsMasterDramaActor: LoadingTipsMaster, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Repeats the base fields at indices 0–3 and continues at 4, so a DramaActor record's
        /// index space is a superset of the base layout. The lambda gives the registry a way to
        /// build an empty instance.
        /// </summary>
        static LoadingTipsMasterDramaActor()
        {
            TypeRepository.Register(typeof(LoadingTipsMasterDramaActor),
                new MergedChildTypeInfo(typeof(LoadingTipsMasterDramaActor), new RecordFieldInfo [] {
                    new RecordFieldInfo(typeof(Int32), "id", 0, true),
        new RecordFieldInfo(typeof(String), "name", 1, false),
        new RecordFieldInfo(typeof(String), "description", 2, false),
        new RecordFieldInfo(typeof(Nullable<Double>), "duration", 3, true),
        new RecordFieldInfo(typeof(Int32), "image_id", 4, true),
        new RecordFieldInfo(typeof(String), "voice_name", 5, false),

                },
                    -483113446,
                    () => new LoadingTipsMasterDramaActor(),
                    1,
                    null
                ));
        }

        /// <summary>
        /// Matches the DramaActor case in LoadingTipsMaster.New, so building from this
        /// discriminator gives back this class.
        /// </summary>
        public override LoadingTipsMasterType Discriminator => LoadingTipsMasterType.DramaActor;

        /// <summary>
        /// Declared here and not in the base class. LoadingTipsMasterImage has its own separate
        /// ImageId at the same index 4.
        /// </summary>
        public Int32 ImageId { get; set; }
        public String VoiceName { get; set; }
        public LoadingTipsMasterDramaActor()
        {
        }

        public LoadingTipsMasterDramaActor(Int32 id, String name, String description, Nullable<Double> duration, Int32 imageId, String voiceName)
        {
            this.Id = id;
            this.Name = name;
            this.Description = description;
            this.Duration = duration;
            this.ImageId = imageId;
            this.VoiceName = voiceName;
        }

        #region IRecordAccessor Members

        /// <summary>
        /// Because the interface is re-implemented here, a call through IRecordAccessor reaches
        /// this switch and not the base one. For example, Get(5) returns VoiceName here, while the
        /// base version would return null.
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
        case 5: return VoiceName;

                default: return null;
            }
        }
        /// <summary>
        /// VoiceName at index 5 is a string and is registered with a false flag, so it falls to
        /// default like Name and Description.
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
        /// The same unboxing rules apply as in the base: a mismatched boxed type throws, and so
        /// does null for the Int32 indices 0 and 4. Strings and the nullable duration accept null.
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
        case 5: VoiceName = (String)value; break;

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
