/*
 * Carries a short description of an alliance: id, name, tag and icon image id. It registers these
 * four as indexed fields 0 to 3, which the indexed Get and Set use in the same order, and it
 * exposes Id through the inventory identity interface. Unlike the mission records, it takes no
 * repository and holds no nested objects, so its copy constructor is a plain field-by-field copy.
 */
namespace Belsavio.DataModels {
    [GeneratedCommon.DataContractAttribute()]
    public class AllianceSummary : GeneratedCommon.Reflection.IRecordAccessor, WelneLio.Inventories.IIdentifiable {
        [GeneratedCommon.DataMemberAttribute(Name="id", Order=0)]
        public int Id { get; set; }
        [GeneratedCommon.DataMemberAttribute(IsColumn=true, Name="name", Order=1)]
        public string Name { get; set; }
        [GeneratedCommon.DataMemberAttribute(IsColumn=true, Name="tag", Order=2)]
        public string Tag { get; set; }
        [GeneratedCommon.DataMemberAttribute(IsColumn=true, Name="icon_image_id", Order=3)]
        public int IconImageId { get; set; }
        public AllianceSummary() {
        }
        /// <summary>
        /// Strings are stored by reference; because .NET strings are immutable, sharing them with
        /// the caller cannot carry later edits into this record.
        /// </summary>
        public AllianceSummary(int id, string name, string tag, int iconImageId) {
            this.Id = id;
            this.Name = name;
            this.Tag = tag;
            this.IconImageId = iconImageId;
        }
        /// <summary>
        /// Copies all four values through the value constructor; strings and ints need no cloning.
        /// </summary>
        public AllianceSummary(Belsavio.DataModels.AllianceSummary x) : 
                this(x.Id, x.Name, x.Tag, x.IconImageId) {
        }
        static AllianceSummary() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AllianceSummary),
                        new GeneratedCommon.Reflection.ComplexTypeInfo(
                                typeof(AllianceSummary),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int), "id", 0
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(string), "name", 1
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(string), "tag", 2
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int), "icon_image_id", 3
                                        )
                                }, 508612104,
                                New,
                                null
                            )
                    );
        }
        private static Belsavio.DataModels.AllianceSummary New() {
            return new Belsavio.DataModels.AllianceSummary();
        }
        /// <summary>
        /// An index outside 0 to 3 returns null, the same result as index 1 or 2 when that string
        /// is unset.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.Id;
            case 1:
                return this.Name;
            case 2:
                return this.Tag;
            case 3:
                return this.IconImageId;
            default:
                return null;
            }
        }
        /// <summary>
        /// Indexes 0 and 3 unbox to int and throw on null, while indexes 1 and 2 accept null.
        /// Unknown indexes are ignored.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.Id = ((int)(value));
                break;
            case 1:
                this.Name = ((string)(value));
                break;
            case 2:
                this.Tag = ((string)(value));
                break;
            case 3:
                this.IconImageId = ((int)(value));
                break;
            }
        }
        /// <summary>
        /// Converts the int Id with a cast to the identity type.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id {
            get {
                return ((WelneLio.Inventories.Identity)(this.Id));
            }
        }
    }
}
