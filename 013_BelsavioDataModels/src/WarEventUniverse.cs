/*
 * The Universe subtype of WarEvent. It fixes the discriminator and registers the inherited fields,
 * id through image_id at indices 0 to 6, as a merged child type in TypeRepository.
 */
using System;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// A war event of the Universe kind; it has only the fields of WarEvent.
    /// </summary>
    public class WarEventUniverse : WarEvent
    {
        public override WarEventType Discriminator => WarEventType.Universe;

        static WarEventUniverse()
        {
            // Every field here comes from WarEvent, with indices 0 to 6 in declaration order; the
            // factory creates a WarEventUniverse.
            TypeRepository.Register(typeof(WarEventUniverse), new MergedChildTypeInfo(typeof(WarEventUniverse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(DateTimeOffset), "start_date", 1, false),
                new RecordFieldInfo(typeof(DateTimeOffset), "end_date", 2, false),
                new RecordFieldInfo(typeof(bool), "is_visible", 3, true),
                new RecordFieldInfo(typeof(string), "description", 4, false),
                new RecordFieldInfo(typeof(string), "field_bgm_name", 5, false),
                new RecordFieldInfo(typeof(int), "image_id", 6, true)
            }, 0, () => new WarEventUniverse(), 6, null));
        }
    }
}
