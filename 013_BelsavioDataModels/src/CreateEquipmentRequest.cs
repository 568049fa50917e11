/*
 * Declares the request for crafting equipment from a recipe, and registers its two fields with
 * TypeRepository when the runtime initializes the class. Both fields are flagged numeric, so they
 * can be read and written by index either as objects or as Number values. Index 0 is the recipe
 * master id and index 1 is the instantly flag.
 */
using GeneratedCommon;
using GeneratedCommon.Data;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using GeneratedCommon.Serialization;
#pragma warning disable CS1591
namespace Belsavio.DataModels
{
    /// <summary>
    /// Unlike the struct requests, this is a class, so interface calls to Set and SetNumber change
    /// the instance itself rather than a boxed copy.
    /// </summary>
    public class CreateEquipmentRequest : IRecordAccessor, IRecordNumberAccessor
    {
        public int EquipmentRecipeMasterId { get; set; }

        public bool Instantly { get; set; }

        /// <summary>
        /// The registration's factory calls this parameterless constructor, which leaves the fields
        /// at 0 and false until they are set by index.
        /// </summary>
        public CreateEquipmentRequest() { }

        public CreateEquipmentRequest(
            int equipmentRecipeMasterId,
            bool instantly)
        {
            this.EquipmentRecipeMasterId = equipmentRecipeMasterId;
            this.Instantly = instantly;
        }

        static CreateEquipmentRequest()
        {
            TypeRepository.Register(typeof(CreateEquipmentRequest), new ComplexTypeInfo(
                typeof(CreateEquipmentRequest),
                new RecordFieldInfo[]
                {
                    new RecordFieldInfo(typeof(int), @"equipment_recipe_master_id", 0, true),
                    new RecordFieldInfo(typeof(bool), @"instantly", 1, true),
                },
                1019426212,
                () => new CreateEquipmentRequest()));
        }
        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return this.EquipmentRecipeMasterId;
                case 1:
                    return this.Instantly;
            }
            return default(object);
        }
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0:
                    return this.EquipmentRecipeMasterId;
                case 1:
                    return this.Instantly;
            }
            return default(Number);
        }
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    this.EquipmentRecipeMasterId = (int)value;
                    break;
                case 1:
                    // Unboxing to bool throws for null or for any boxed value that is not a bool.
                    this.Instantly = (bool)value;
                    break;
            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0:
                    this.EquipmentRecipeMasterId = (int)value;
                    break;
                case 1:
                    this.Instantly = (bool)value;
                    break;
            }
        }
    }
}
