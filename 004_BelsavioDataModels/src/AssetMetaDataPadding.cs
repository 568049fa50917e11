/*
 * Describes asset metadata of the Padding variant, holding a single integer padding value. It
 * registers that value as field 0 under the shared base, and it is also what the base New(disc)
 * returns for a tag it does not recognise.
 */
namespace Belsavio.DataModels {
    [GeneratedCommon.DataContractAttribute()]
    public class AssetMetaDataPadding : AssetMetaData, GeneratedCommon.Reflection.IRecordAccessor {
        /// <summary>
        /// Returns Padding, which the base factory maps back to this class.
        /// </summary>
        [GeneratedCommon.Reflection.AbstractType.DiscriminatorAttribute()]
        public override Belsavio.DataModels.AssetMetaDataType Discriminator {
            get {
                return Belsavio.DataModels.AssetMetaDataType.Padding;
            }
        }
        /// <summary>
        /// No range is enforced; the setter, the constructors and the indexed Set accept any int,
        /// negative ones included.
        /// </summary>
        [GeneratedCommon.DataMemberAttribute(Name="padding", Order=0)]
        public int Padding { get; set; }
        public AssetMetaDataPadding() {
        }
        /// <summary>
        /// Stores the value as given; for example, new AssetMetaDataPadding(4) reads back 4 from
        /// Get with index 0.
        /// </summary>
        public AssetMetaDataPadding(int padding) {
            this.Padding = padding;
        }
        public AssetMetaDataPadding(Belsavio.DataModels.AssetMetaDataPadding x) : 
                this(x.Padding) {
        }
        static AssetMetaDataPadding() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AssetMetaDataPadding),
                        new GeneratedCommon.Reflection.MergedChildTypeInfo(
                                typeof(AssetMetaDataPadding),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int), "padding", 0
                                        )
                                }, 208283320,
                                New,
                                1, null
                            )
                    );
        }
        private static Belsavio.DataModels.AssetMetaDataPadding New() {
            return new Belsavio.DataModels.AssetMetaDataPadding();
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.Padding;
            default:
                return null;
            }
        }
        /// <summary>
        /// Unboxes to int: null throws NullReferenceException, and a boxed long or short throws
        /// InvalidCastException rather than converting. Other indexes are ignored.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.Padding = ((int)(value));
                break;
            }
        }
    }
}
