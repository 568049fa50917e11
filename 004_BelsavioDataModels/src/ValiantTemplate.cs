/*
 * Holds the fixed description of a template: a default name, image and march animation ids, a
 * description text and a nested ValiantTemplateVoiceMaster. The static constructor registers these
 * as fields 0 to 4 in that order, and Get and Set use the same indexes. The switch cases and the
 * registration must therefore change together. Instances come from New and are filled through Set,
 * or are built directly with the constructors.
 */
using System;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    public class ValiantTemplate : IRecordAccessor
    {
        public string DefaultName { get; set; }
        public int ImageId { get; set; }
        public int MarchAnimationId { get; set; }
        public string Description { get; set; }
        public ValiantTemplateVoiceMaster VoiceMaster { get; set; }

        public ValiantTemplate()
        {}

        public ValiantTemplate(string defaultName, int imageId, int marchAnimationId, string description, ValiantTemplateVoiceMaster voiceMaster)
        {
            DefaultName = defaultName;
            ImageId = imageId;
            MarchAnimationId = marchAnimationId;
            Description = description;
            // A null voice master leaves VoiceMaster null; otherwise the property holds what
            // DeepClone returns. Strings are stored by reference, since they are immutable.
            if (voiceMaster != null) this.VoiceMaster = voiceMaster.DeepClone();
        }
        /// <summary>
        /// Copies through the constructor above, so the nested voice master also passes through
        /// DeepClone.
        /// </summary>
        public ValiantTemplate(ValiantTemplate x) : this(x.DefaultName, x.ImageId, x.MarchAnimationId, x.Description, x.VoiceMaster) {}

        static ValiantTemplate()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(typeof(global::Belsavio.DataModels.ValiantTemplate), new GeneratedCommon.Reflection.ComplexTypeInfo(typeof(global::Belsavio.DataModels.ValiantTemplate), new GeneratedCommon.Reflection.RecordFieldInfo[]{new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "default_name", 0),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "image_id", 1),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "march_animation_id", 2),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "description", 3),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.ValiantTemplateVoiceMaster), "voice_master", 4)}, 2066132326, new Func<object>(New), null));
        }

        static object New() => new ValiantTemplate();

        object IRecordAccessor.Get(int index)

        {
            switch (index)

            {
                case 0: return DefaultName;
                case 1: return ImageId;
                case 2: return MarchAnimationId;
                case 3: return Description;
                case 4: return VoiceMaster;
            }

            // Indexes outside 0 to 4 return null, as does an unset DefaultName, Description or
            // VoiceMaster.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)

        {
            switch (index)

            {
                case 0: DefaultName = (string)value; break;
                // ImageId and MarchAnimationId need boxed ints, and null for either throws
                // NullReferenceException.
                case 1: ImageId = (int)value; break;
                case 2: MarchAnimationId = (int)value; break;
                case 3: Description = (string)value; break;
                // Set stores the voice master as given, without DeepClone.
                case 4: VoiceMaster = (global::Belsavio.DataModels.ValiantTemplateVoiceMaster)value; break;
            }
        }
    }

}
