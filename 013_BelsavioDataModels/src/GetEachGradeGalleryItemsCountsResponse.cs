/*
 * Returns per-grade gallery counts as a GalleryGradeSummaryCount array under field "counts" at
 * index 0. Get and Set read and replace that array by index and ignore any other index, and the
 * Number accessors hold nothing. The record implements no IDependent interface, so its counts
 * never receive a repository after loading.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    public struct GetEachGradeGalleryItemsCountsResponse : IRecordAccessor, IRecordNumberAccessor {
        public GalleryGradeSummaryCount[] Counts { get; set; }

        public GetEachGradeGalleryItemsCountsResponse(GalleryGradeSummaryCount[] counts) {
            Counts = counts;
        }

        static GetEachGradeGalleryItemsCountsResponse() {
            TypeRepository.Register(typeof(GetEachGradeGalleryItemsCountsResponse), new ComplexTypeInfo(
                typeof(GetEachGradeGalleryItemsCountsResponse),
                new[] {
                    new RecordFieldInfo(typeof(GalleryGradeSummaryCount[]), "counts", 0, false)
                },
                28481089,
                () => default(GetEachGradeGalleryItemsCountsResponse),
                null));
        }

        object IRecordAccessor.Get(int index) {
            if (index == 0) return Counts;
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            return default(Number);
        }

        /// <summary>
        /// A value that is not a GalleryGradeSummaryCount array makes the cast throw; null is
        /// stored as null.
        /// </summary>
        void IRecordAccessor.Set(int index, object value) {
            if (index != 0) return;
            Counts = (GalleryGradeSummaryCount[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
        }
    }
}
