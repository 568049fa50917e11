/*
 * Describes asset metadata of the Dithering variant, holding one flag for whether dithering is on.
 * It registers that flag as field 0 under the shared base, so both the base New(disc) and this
 * type's own New produce blank instances that Set with index 0 then fills.
 */
namespace Belsavio.DataModels {
    [GeneratedCommon.DataContractAttribute()]
    public class AssetMetaDataDithering : AssetMetaData, GeneratedCommon.Reflection.IRecordAccessor {
        /// <summary>
        /// Returns Dithering, the value that the base New(disc) maps back to this class.
        /// </summary>
        [GeneratedCommon.Reflection.AbstractType.DiscriminatorAttribute()]
        public override Belsavio.DataModels.AssetMetaDataType Discriminator {
            get {
                return Belsavio.DataModels.AssetMetaDataType.Dithering;
            }
        }
        /// <summary>
        /// Plain bool, so a blank instance reads false until it is set.
        /// </summary>
        [GeneratedCommon.DataMemberAttribute(Name="is_enabled", Order=0)]
        public bool IsEnabled { get; set; }
        public AssetMetaDataDithering() {
        }
        public AssetMetaDataDithering(bool isEnabled) {
            this.IsEnabled = isEnabled;
        }
        public AssetMetaDataDithering(Belsavio.DataModels.AssetMetaDataDithering x) : 
                this(x.IsEnabled) {
        }
        static AssetMetaDataDithering() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AssetMetaDataDithering),
                        new GeneratedCommon.Reflection.MergedChildTypeInfo(
                                typeof(AssetMetaDataDithering),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(bool), "is_enabled", 0
                                        )
                                }, 23959488,
                                New,
                                2, null
                            )
                    );
        }
        private static Belsavio.DataModels.AssetMetaDataDithering New() {
            return new Belsavio.DataModels.AssetMetaDataDithering();
        }
        /// <summary>
        /// The flag is returned boxed; any index other than 0 returns null.
        /// </summary>
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.IsEnabled;
            default:
                return null;
            }
        }
        /// <summary>
        /// The bool cast throws NullReferenceException on null and InvalidCastException on any
        /// other boxed type; other indexes are ignored.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.IsEnabled = ((bool)(value));
                break;
            }
        }
    }
}
