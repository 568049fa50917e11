/*
 * Models a banner document item that refers to an image by an integer id. The static constructor
 * registers that single field, the New factory and discriminator value 2 with TypeRepository.
 * Records are built either from a constructor or from New followed by IRecordAccessor.Set, and
 * they are read back through Get by the same enum index.
 */
using GeneratedCommon.Reflection;
using System;

namespace Belsavio.DataModels
{
    public partial class DocumentItemBanner : DocumentItem, IRecordAccessor
    {
        /// <summary>
        /// Always Banner for this subclass.
        /// </summary>
        public override Belsavio.DataModels.DocumentItemType Discriminator { get { return Belsavio.DataModels.DocumentItemType.Banner; } }

        public System.Int32 ImageId {get;set;}

        public DocumentItemBanner()
        { }

        public DocumentItemBanner(
            System.Int32 imageId
        )
        {
            ImageId = imageId;
        }

        /// <summary>
        /// Copies the image id from x, and a null x throws NullReferenceException.
        /// </summary>
        public DocumentItemBanner(DocumentItemBanner x)
            : this(
                imageId:x.ImageId
            )
        {}

        /// <summary>
        /// Registration runs once, before the class is first touched.
        /// </summary>
        static DocumentItemBanner()
        {
            TypeRepository.Register(
                typeof(Belsavio.DataModels.DocumentItemBanner),
                new MergedChildTypeInfo(
                    type: typeof(Belsavio.DataModels.DocumentItemBanner),
                    fields: new[]
                    {
                        new RecordFieldInfo(typeof(System.Int32), "image_id", (int)DocumentItemBannerField.ImageId)
                        },
                    schemaIdSeed: 1487060346,
                    func: New,
                    discriminatorValue: 2,
                    predecessor: null
                )
            );
        }

        static Belsavio.DataModels.DocumentItemBanner New()
        {
            return new Belsavio.DataModels.DocumentItemBanner();
        }

        object IRecordAccessor.Get(int index)
        {
            var field = (DocumentItemBannerField)index;
            switch (field)
            {
            // The id comes back boxed, and unknown indices give null.
            case DocumentItemBannerField.ImageId: return ImageId;
            default: return null;
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            var field = (DocumentItemBannerField)index;
            switch (field)
            {
            // Requires a boxed Int32. Other types throw InvalidCastException, and null throws
            // NullReferenceException.
            case DocumentItemBannerField.ImageId: ImageId = (System.Int32)value; break;
            default: break;
            }
        }
    }
}
