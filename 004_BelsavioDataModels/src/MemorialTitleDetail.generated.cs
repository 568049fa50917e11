/*
 * Describes a memorial title as a MemorialTitleOutline plus a description and a nullable flag
 * named IsNew. Id, Name and ImageId are not stored; each is read from Outline on every access. The
 * three stored fields are exposed by position through IRecordAccessor and registered with
 * TypeRepository along with a factory, so an instance can be created empty and filled by index.
 */
using global::GeneratedCommon;
using global::GeneratedCommon.Reflection;
using global::GeneratedCommon.Repository;
using global::GeneratedCommon.Dependency;

#pragma warning disable 612, 618, 1591

namespace Belsavio.DataModels
{
    /// <summary>
    /// MemorialTitleDetail
    /// </summary>
    public class MemorialTitleDetail
        : global::GeneratedCommon.Reflection.IRecordAccessor
    {
        /// <summary>
        /// アイテムを識別するID
        /// </summary>
        public int Id => Outline.Id;

        /// <summary>
        /// Name
        /// </summary>
        public string Name => Outline.Name;

        /// <summary>
        /// ImageId
        /// </summary>
        public int ImageId => Outline.ImageId;

        /// <summary>
        /// Outline
        /// </summary>
        public global::Belsavio.DataModels.MemorialTitleOutline Outline { get; set; }

        /// <summary>
        /// Description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// IsNew
        /// </summary>
        public bool? IsNew { get; set; }

        /// <summary>
        ///  Default constructor.
        /// </summary>
        public MemorialTitleDetail()
        {
        }

        /// <summary>
        /// Constructor for all fields.
        /// </summary>
        /// <param name="outline">Outline</param>
        /// <param name="description">Description</param>
        /// <param name="isNew">IsNew</param>
        public MemorialTitleDetail(
            global::Belsavio.DataModels.MemorialTitleOutline outline,
            string description,
            bool? isNew)
        {
            // When outline is null, Outline stays null, and reading Id, Name or ImageId then
            // throws NullReferenceException because each of them dereferences Outline.
            if(outline != null)this.Outline = outline.DeepClone();
            this.Description = description;
            // A bool? is a value, so it is assigned directly with no cloning; null means the flag
            // is unset.
            this.IsNew = isNew;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="x">copy source</param>
        public MemorialTitleDetail(global::Belsavio.DataModels.MemorialTitleDetail x)
            : this(x.Outline, x.Description, x.IsNew)
        { }

        /// <summary>
        /// Factory given to TypeRepository; the new instance has a null Outline, so its Id, Name
        /// and ImageId throw until Outline is set.
        /// </summary>
        private static global::Belsavio.DataModels.MemorialTitleDetail New() => new global::Belsavio.DataModels.MemorialTitleDetail();

        object global::GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return this.Outline;
                case 1: return this.Description;
                // Boxing a bool? produces either a null reference or a boxed plain bool. For
                // example, IsNew set to false comes back as a boxed false, and an unset IsNew
                // comes back as null.
                case 2: return (bool?)this.IsNew;
                default: return default;
            }
        }

        /// <summary>
        /// Index 2 accepts null or a boxed bool, and a value of any other type throws
        /// InvalidCastException. Indices outside 0 to 2 are ignored.
        /// </summary>
        void global::GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: this.Outline = (global::Belsavio.DataModels.MemorialTitleOutline)value; return;
                case 1: this.Description = (string)value; return;
                case 2: this.IsNew = (bool?)value; return;
            }
        }

        /// <summary>
        /// Registers outline, description and is_new at positions 0 to 2, the same positions the
        /// Get and Set switches use.
        /// </summary>
        static MemorialTitleDetail()
        {
            global::GeneratedCommon.Reflection.TypeRepository.Register(
                typeof(global::Belsavio.DataModels.MemorialTitleDetail),
                new global::GeneratedCommon.Reflection.ComplexTypeInfo(
                typeof(global::Belsavio.DataModels.MemorialTitleDetail),
                new global::GeneratedCommon.Reflection.RecordFieldInfo[] {
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(global::Belsavio.DataModels.MemorialTitleOutline), "outline", 0),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(string), "description", 1),
                    new global::GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "is_new", 2),
                },
                -651112727,
                New, null));
        }
    }
}
#pragma warning restore 612, 618, 1591
