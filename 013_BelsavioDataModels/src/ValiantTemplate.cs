/*
 * Holds a valiant's presentation data: name, image and march animation ids, description and voice
 * master. The same type serves as a master's default template and as a skin's override. In an
 * override, null fields mean "use the default", and ValiantSkin reads the nullable properties
 * directly to get that fallback. Like the other records, it registers its field schema in the
 * static constructor and exposes index-based accessors whose case numbers follow that schema.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public partial class ValiantTemplate : Belsavio.DataModels.IValiantTemplate, IRecordAccessor, IRecordNumberAccessor
    {
        /// <summary>
        /// Through the interface, the nullable ids are unwrapped with .Value, which throws
        /// InvalidOperationException on null. A template used as a default therefore needs both ids
        /// set.
        /// </summary>
        int IValiantTemplate.ImageId => ImageId.Value;
        int IValiantTemplate.MarchAnimationId => MarchAnimationId.Value;

        //==== fields ====
        public string DefaultName { get; set; }

        /// <summary>
        /// A null value here in an override template makes ValiantSkin use the default image.
        /// </summary>
        public int? ImageId { get; set; }

        public int? MarchAnimationId { get; set; }

        public string Description { get; set; }

        public ValiantTemplateVoiceMaster VoiceMaster { get; set; }

        //====constructors====
        public ValiantTemplate() { }
        public ValiantTemplate(string defaultName, int? imageId, int? marchAnimationId, string description, ValiantTemplateVoiceMaster voiceMaster)
        {
            DefaultName = defaultName;
            ImageId = imageId;
            MarchAnimationId = marchAnimationId;
            Description = description;
            VoiceMaster = voiceMaster;
        }
        static ValiantTemplate()
        {
            // Only image_id and march_animation_id are flagged true, which matches the two indices
            // handled by GetNumber and SetNumber.
            TypeRepository.Register(typeof(ValiantTemplate), new ComplexTypeInfo(typeof(ValiantTemplate), new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(string), "default_name", 0, false),
                    new RecordFieldInfo(typeof(int?), "image_id", 1, true),
                    new RecordFieldInfo(typeof(int?), "march_animation_id", 2, true),
                    new RecordFieldInfo(typeof(string), "description", 3, false),
                    new RecordFieldInfo(typeof(ValiantTemplateVoiceMaster), "voice_master", 4, false)
                }, recordTypeId: -293052052, constructor: () => new ValiantTemplate()));
        }

        //====member accessors====
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return DefaultName;
                case 1: return ImageId;
                case 2: return MarchAnimationId;
                case 3: return Description;
                case 4: return VoiceMaster;
                // Unknown indices return null.
                default: return null;
            }
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return (int?)ImageId;
                case 2: return (int?)MarchAnimationId;
                default: return default;
            }
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: DefaultName = (string)value; break;
                case 1: ImageId = (int?)value; break;
                case 2: MarchAnimationId = (int?)value; break;
                case 3: Description = (string)value; break;
                case 4: VoiceMaster = (ValiantTemplateVoiceMaster)value; break;
                default: break;
            }
        }
        /// <summary>
        /// Indices 0, 3 and 4 are ignored here; those fields are set only through
        /// IRecordAccessor.Set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: ImageId = (int?)value; break;
                case 2: MarchAnimationId = (int?)value; break;
                default: break;
            }
        }
    }// end partial class
}
