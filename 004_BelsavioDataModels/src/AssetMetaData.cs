/*
 * Acts as the abstract base of the asset metadata variants, chosen by a discriminator value.
 * New(disc) builds the matching empty subclass, and the static constructor registers this base
 * with an empty field list and the list of its two subclasses, which register their own fields.
 */
using System;

namespace Belsavio.DataModels {
    [GeneratedCommon.DataContractAttribute()]
    public abstract class AssetMetaData : GeneratedCommon.Reflection.IRecordAccessor {
        /// <summary>
        /// Subclasses override this; the base returns the enum's default value.
        /// </summary>
        [GeneratedCommon.Reflection.AbstractType.DiscriminatorAttribute()]
        public virtual Belsavio.DataModels.AssetMetaDataType Discriminator {
            get {
                return default(Belsavio.DataModels.AssetMetaDataType);
            }
        }
        public AssetMetaData() {
        }
        public AssetMetaData(Belsavio.DataModels.AssetMetaData x) : 
                this() {
        }
        /// <summary>
        /// Padding maps to AssetMetaDataPadding and Dithering to AssetMetaDataDithering; any other
        /// value falls through to AssetMetaDataPadding instead of throwing, so an unrecognised tag
        /// yields a padding record with Padding 0.
        /// </summary>
        public static Belsavio.DataModels.AssetMetaData New(Belsavio.DataModels.AssetMetaDataType disc) {
            switch (disc) {
            case Belsavio.DataModels.AssetMetaDataType.Padding:
                return new Belsavio.DataModels.AssetMetaDataPadding();
            case Belsavio.DataModels.AssetMetaDataType.Dithering:
                return new Belsavio.DataModels.AssetMetaDataDithering();
            }
            return new Belsavio.DataModels.AssetMetaDataPadding();
        }
        static AssetMetaData() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AssetMetaData),
                        new GeneratedCommon.Reflection.MergedBaseTypeInfo(
                                typeof(AssetMetaData),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                }, -1944952523,
                                new System.Type[] {
                                    typeof(Belsavio.DataModels.AssetMetaDataPadding),
                                    typeof(Belsavio.DataModels.AssetMetaDataDithering)
                                },
                                null
                            )
                    );
        }
        /// <summary>
        /// The type is abstract and cannot be instantiated, so this factory returns null; instances
        /// come from New(disc).
        /// </summary>
        private static Belsavio.DataModels.AssetMetaData New() {
            return null;
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            default:
                return null;
            }
        }
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            }
        }
    }
}
