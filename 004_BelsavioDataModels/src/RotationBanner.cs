/*
 * Holds one rotating banner entry with its image, display order, optional display time and the
 * action run when it is clicked. It registers five record fields, indexes 0–4, for generic reading
 * and writing through IRecordAccessor. IsRead sits outside that scheme: it is not registered, not
 * read or written by Get and Set, and not carried by the copy constructor, so it starts false on
 * every new instance.
 */
using System.Linq;
using System.Reactive.Linq;
using GeneratedCommon.Api;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.ComponentModel;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    /// <summary>
    /// ローテーションバナー
    /// </summary>
    public class RotationBanner : IRecordAccessor, IIdentifiable
    {
        /// <summary>
        /// 既読
        /// </summary>
        public bool IsRead { get; set; }

        /// <summary>
        /// 個体Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 画像Id
        /// </summary>
        public int ImageId { get; set; }

        /// <summary>
        /// 表示順
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// 表示時間
        /// </summary>
        public double? Duration { get; set; }

        /// <summary>
        /// バナークリック時のアクション
        /// </summary>
        public TransitionAction TransitionAction { get; set; }


        public RotationBanner() { }

        public RotationBanner(int id, int imageId, int order, double? duration, TransitionAction transitionAction)
        {
            Id = id;
            ImageId = imageId;
            Order = order;
            Duration = duration;
            // A null action stays null; otherwise it is passed through DeepClone.
            if (transitionAction != null) TransitionAction = transitionAction.DeepClone();
        }
        public RotationBanner(RotationBanner x) :
            this(x.Id, x.ImageId, x.Order, x.Duration, x.TransitionAction)
        { }

        static RotationBanner()
        {
            // Field names and indexes must match the Get and Set switches.
            TypeRepository.Register(typeof(RotationBanner), new ComplexTypeInfo(typeof(RotationBanner), new[]{new RecordFieldInfo(typeof(int),	"id", 0)	, new RecordFieldInfo(typeof(int),	"image_id", 1)	, new RecordFieldInfo(typeof(int),	"order", 2)	, new RecordFieldInfo(typeof(double?),	"duration", 3)	, new RecordFieldInfo(typeof(TransitionAction),	"transition_action", 4)	}
, 1126226291, New, null));
        }
        private static RotationBanner New()
        {
            return new RotationBanner();
        }

        #region IRecordAccessor

        object IRecordAccessor.Get(int index)
        {
            // Indexes outside 0–4 return null.
            switch (index)
            {
                case 0:
                    return Id;
                case 1:
                    return ImageId;
                case 2:
                    return Order;
                case 3:
                    return Duration;
                case 4:
                    return TransitionAction;
            }
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            // A null value for indexes 0–2 throws when unboxed to int, while null is accepted for
            // Duration and TransitionAction; unknown indexes are ignored.
            switch (index)
            {
                case 0:
                    Id = (int)value;
                    break;
                case 1:
                    ImageId = (int)value;
                    break;
                case 2:
                    Order = (int)value;
                    break;
                case 3:
                    Duration = (double?)value;
                    break;
                case 4:
                    TransitionAction = (TransitionAction)value;
                    break;
            }
        }

        #endregion

        #region IIdentifiable
        /// <summary>
        /// Converts Id with the explicit cast to Identity for the inventory interface.
        /// </summary>
        WelneLio.Inventories.Identity WelneLio.Inventories.IIdentifiable.Id => (Identity)Id;
        #endregion

    }
}
