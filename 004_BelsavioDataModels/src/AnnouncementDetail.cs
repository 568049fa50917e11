/*
 * Wraps the body of an announcement as an array of document items. The value constructor
 * deep-clones each item into a new array, while the indexed Set stores an array as given; field
 * index 0 is items in the registration, in Get and in Set.
 */
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.DataModels {
    /// <summary>お知らせ詳細情報</summary>
    [GeneratedCommon.DataContractAttribute()]
    public class AnnouncementDetail : GeneratedCommon.Reflection.IRecordAccessor {
        /// <summary>ドキュメント文書</summary>
        [GeneratedCommon.DataMemberAttribute(AllowArrayExclusiveType=true, Name="items", Order=0)]
        public Belsavio.DataModels.DocumentItem[] Items { get; set; }
        public AnnouncementDetail() {
        }
        /// <summary>
        /// A null sequence leaves Items null rather than an empty array, and an empty sequence
        /// gives an empty array. For three items the result is a new three-element array of clones,
        /// in the same order.
        /// </summary>
        public AnnouncementDetail(System.Collections.Generic.IEnumerable<Belsavio.DataModels.DocumentItem> items) {
            if ((items != null)) {
                this.Items = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(items, a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)));
            }
        }
        /// <summary>
        /// Chains to the value constructor, so the copy holds clones of the source's items, not the
        /// same objects.
        /// </summary>
        public AnnouncementDetail(Belsavio.DataModels.AnnouncementDetail x) : 
                this(x.Items) {
        }
        static AnnouncementDetail() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AnnouncementDetail),
                        new GeneratedCommon.Reflection.ComplexTypeInfo(
                                typeof(AnnouncementDetail),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(Belsavio.DataModels.DocumentItem[]), "items", 0
                                        )
                                }, 1194138365,
                                New,
                                null
                            )
                    );
        }
        private static Belsavio.DataModels.AnnouncementDetail New() {
            return new Belsavio.DataModels.AnnouncementDetail();
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.Items;
            default:
                return null;
            }
        }
        /// <summary>
        /// Stores the reference without copying, so the record and the caller then share one array.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.Items = ((Belsavio.DataModels.DocumentItem[])(value));
                break;
            }
        }
    }
}
