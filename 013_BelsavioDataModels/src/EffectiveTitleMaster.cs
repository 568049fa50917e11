/*
 * Holds one master record for an effective title: id, name, image id, description, optional king
 * flag, ability list and a positive flag, numbered 0 to 6 in the field table registered with
 * TypeRepository. The boxed accessors cover all seven indices, while the Number accessors cover
 * only the numeric and boolean ones (0, 2, 4 and 6). The record is identifiable through
 * IIdentifiable by its Id, and SetRepository keeps the MasterRepository and hands it on to the
 * Abilities array.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class EffectiveTitleMaster : IRecordAccessor, IRecordNumberAccessor, IIdentifiable, IDependent<MasterRepository>
    {
        /// <summary>
        /// Assigned only through SetRepository, so it stays null until then; the private
        /// MasterRepository property reads it directly.
        /// </summary>
        protected MasterRepository _masters;
        public int Id { get; set; }
        public string? Name { get; set; }
        /// <summary>
        /// 称号表示画像
        /// </summary>
        public int ImageId { get; set; }
        public string? Description { get; set; }
        public bool? IsKing { get; set; }
        /// <summary>
        /// 有効称号の効果
        /// </summary>
        public AbilityIndexedValue[]? Abilities { get; set; }
        public bool IsPositive { get; set; }

        public EffectiveTitleMaster()
        {
        }

        public EffectiveTitleMaster(int id, string? name, int imageId, string? description, bool? isKing, AbilityIndexedValue[]? abilities, bool isPositive)
        {
            Id = id;
            Name = name;
            ImageId = imageId;
            Description = description;
            IsKing = isKing;
            Abilities = abilities;
            IsPositive = isPositive;
        }

        static EffectiveTitleMaster()
        {
            // Registered as a ComplexTypeInfo, without the trailing integer argument that the
            // drama trigger types pass. The indices listed here are the ones every accessor switch
            // below relies on.
            TypeRepository.Register(typeof(EffectiveTitleMaster),
                new ComplexTypeInfo(
                    typeof(EffectiveTitleMaster),
                    new [] 
                    {
                        new RecordFieldInfo(typeof(int), "id", 0),
                        new RecordFieldInfo(typeof(string), "name", 1, false),
                        new RecordFieldInfo(typeof(int), "image_id", 2),
                        new RecordFieldInfo(typeof(string), "description", 3, false),
                        new RecordFieldInfo(typeof(bool?), "is_king", 4),
                        new RecordFieldInfo(typeof(AbilityIndexedValue[]), "abilities", 5, false),
                        new RecordFieldInfo(typeof(bool), "is_positive", 6),
                    },
                    2091007223,
                    () => new EffectiveTitleMaster()
                )
            );
        }

        object IRecordAccessor.Get(int index)
        {
            switch(index)
            {
            case 0:
                return Id;
            case 1:
                return Name;
            case 2:
                return ImageId;
            case 3:
                return Description;
            case 4:
                return IsKing;
            case 5:
                return Abilities;
            case 6:
                return IsPositive;
            default:
                return default;
            }
        }

        /// <summary>
        /// Indices 1, 3 and 5 (name, description and abilities) fall through to default, since a
        /// string or an array has no Number form. For example, GetNumber(3) returns
        /// default(Number), not the description.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch(index)
            {
            case 0:
                return Id;
            case 2:
                return ImageId;
            case 4:
                return IsKing;
            case 6:
                return IsPositive;
            default:
                return default;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch(index)
            {
            case 0:
                Id = (int)value;
                break;
            case 1:
                Name = (string?)value;
                break;
            case 2:
                ImageId = (int)value;
                break;
            case 3:
                Description = (string?)value;
                break;
            case 4:
                IsKing = (bool?)value;
                break;
            case 5:
                Abilities = (AbilityIndexedValue[]?)value;
                break;
            case 6:
                IsPositive = (bool)value;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// The empty cases 1, 3 and 5 mirror GetNumber: those fields can only be written through
        /// IRecordAccessor.Set, and SetNumber leaves them untouched.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch(index)
            {
            case 0:
                Id = (int)value;
                break;
            case 1:
                break;
            case 2:
                ImageId = (int)value;
                break;
            case 3:
                break;
            case 4:
                IsKing = (bool?)value;
                break;
            case 5:
                break;
            case 6:
                IsPositive = (bool)value;
                break;
            default:
                break;
            }
        }

        /// <summary>
        /// The explicit implementation lets the int Id property and the Identity-typed interface Id
        /// coexist, and the interface value is built with ToIdentity on every read.
        /// </summary>
        Identity IIdentifiable.Id => Id.ToIdentity();

        private MasterRepository MasterRepository => _masters;

        /// <summary>
        /// Abilities is optional, so forwarding is skipped when it is null; the repository is
        /// stored first either way.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Abilities != null)
                Abilities.SetRepository(repository);
        }
    }
}
