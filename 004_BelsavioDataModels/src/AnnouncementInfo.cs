/*
 * Lists the ids that make up the announcement view: rotating banner ids and announcement ids. Both
 * are int arrays registered as fields 0 and 1, in the same order as the Order values and the Get
 * and Set cases. The value constructor copies each sequence into a new array, whereas the indexed
 * Set keeps the array it receives.
 */
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.DataModels {
    /// <summary>お知らせ情報</summary>
    [GeneratedCommon.DataContractAttribute()]
    public class AnnouncementInfo : GeneratedCommon.Reflection.IRecordAccessor {
        /// <summary>ローテーション画像バナーのＩＤ一覧</summary>
        [GeneratedCommon.DataMemberAttribute(AllowArrayExclusiveType=true, IsRequired=false, Name="rotation_banner_ids", Order=0, SerializationTiming=GeneratedCommon.SerializationTiming.Both)]
        public int[] RotationBannerIds { get; set; }
        /// <summary>お知らせのＩＤ一覧</summary>
        [GeneratedCommon.DataMemberAttribute(AllowArrayExclusiveType=true, Name="announcement_ids", Order=1)]
        public int[] AnnouncementIds { get; set; }
        public AnnouncementInfo() {
        }
        /// <summary>
        /// Each null argument leaves its property null; otherwise ToArray makes a fresh array, so
        /// later changes to the caller's collection do not show here. Ints need no cloning, unlike
        /// the item lists in the other records. Example: passing {4, 7} for banners and null for
        /// announcements yields RotationBannerIds {4, 7} and AnnouncementIds null.
        /// </summary>
        public AnnouncementInfo(System.Collections.Generic.IEnumerable<int> rotationBannerIds, System.Collections.Generic.IEnumerable<int> announcementIds) {
            if ((rotationBannerIds != null)) {
                this.RotationBannerIds = System.Linq.Enumerable.ToArray(rotationBannerIds);
            }
            if ((announcementIds != null)) {
                this.AnnouncementIds = System.Linq.Enumerable.ToArray(announcementIds);
            }
        }
        /// <summary>
        /// Copies both arrays into new ones through the value constructor, so the copy and the
        /// source do not share an array instance.
        /// </summary>
        public AnnouncementInfo(Belsavio.DataModels.AnnouncementInfo x) : 
                this(x.RotationBannerIds, x.AnnouncementIds) {
        }
        static AnnouncementInfo() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AnnouncementInfo),
                        new GeneratedCommon.Reflection.ComplexTypeInfo(
                                typeof(AnnouncementInfo),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int[]), "rotation_banner_ids", 0
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(int[]), "announcement_ids", 1
                                        )
                                }, 1048725610,
                                New,
                                null
                            )
                    );
        }
        private static Belsavio.DataModels.AnnouncementInfo New() {
            return new Belsavio.DataModels.AnnouncementInfo();
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.RotationBannerIds;
            case 1:
                return this.AnnouncementIds;
            default:
                return null;
            }
        }
        /// <summary>
        /// The int[] cast accepts null; an array of another element type, such as a long[], throws
        /// InvalidCastException.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.RotationBannerIds = ((int[])(value));
                break;
            case 1:
                this.AnnouncementIds = ((int[])(value));
                break;
            }
        }
    }
}
