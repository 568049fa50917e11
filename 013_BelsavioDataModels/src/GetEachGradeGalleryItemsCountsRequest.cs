/*
 * Carries an int array of gallery master types as the request for per-grade gallery item counts,
 * registered as field "gallery_master_types" at index 0. Get hands back the same array instance
 * rather than a copy, so later changes to that array show in the record. The Number accessors are
 * empty because the field is an array, not a single number, and no repository is passed in.
 */
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetEachGradeGalleryItemsCountsRequest : IRecordAccessor, IRecordNumberAccessor {
        public int[] GalleryMasterTypes { get; set; }

        public GetEachGradeGalleryItemsCountsRequest(int[] galleryMasterTypes) {
            GalleryMasterTypes = galleryMasterTypes;
        }

        static GetEachGradeGalleryItemsCountsRequest() {
            TypeRepository.Register(typeof(GetEachGradeGalleryItemsCountsRequest), new ComplexTypeInfo(
                typeof(GetEachGradeGalleryItemsCountsRequest),
                new[] {
                    new RecordFieldInfo(typeof(int[]), "gallery_master_types", 0, false)
                },
                1516910534,
                () => default(GetEachGradeGalleryItemsCountsRequest),
                null));
        }

        object IRecordAccessor.Get(int index) {
            if (index == 0) return GalleryMasterTypes;
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value) {
            if (index != 0) return;
            GalleryMasterTypes = (int[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }
    }
}
