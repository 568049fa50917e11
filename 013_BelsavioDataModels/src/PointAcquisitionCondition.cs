/*
 * Pairs a description with a point value and exposes both by index to the record layer. Index 0 is
 * Description and index 1 is Point, the only numeric field.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Dependency;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class PointAcquisitionCondition :
        IRecordAccessor,
        IRecordNumberAccessor
    {
        /// <summary>説明</summary>
        public string Description { get; set; }

        /// <summary>取得ポイント</summary>
        public int Point { get; set; }

        /// <summary>
        /// 既定のコンストラクタです。
        /// </summary>
        public PointAcquisitionCondition() { }

        /// <summary>
        /// 全プロパティを指定するコンストラクタです。
        /// </summary>
        /// <param name="description">説明</param>
        /// <param name="point">取得ポイント</param>
        public PointAcquisitionCondition(string description, int point)
        {
            Description = description;
            Point = point;
        }

        /// <summary>
        /// Registers the two-field layout once per type. Point is the one field flagged true and
        /// the only one GetNumber and SetNumber handle. The factory returns an instance from the
        /// parameterless constructor, so Description starts null and Point starts at 0.
        /// </summary>
        static PointAcquisitionCondition()
        {
            TypeRepository.Register(typeof(PointAcquisitionCondition),
                new ComplexTypeInfo(
                    typeof(PointAcquisitionCondition),
                    new[] {
                        new RecordFieldInfo(typeof(string), "description", 0, false),
                        new RecordFieldInfo(typeof(int), "point", 1, true)
                    }, 768337691, () => new PointAcquisitionCondition()));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    return Description;
                case 1:
                    return Point;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only index 1 maps to a number; index 0 or any unknown index yields default(Number)
        /// instead of failing.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1:
                    return Point;
                default:
                    return default(Number);
            }
        }

        /// <summary>
        /// Point is unboxed with (int), so null or a value of another type throws, while
        /// Description accepts null. Unknown indexes change nothing.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    Description = (string)value;
                    break;
                case 1:
                    Point = (int)value;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Converts the Number to int explicitly and writes only Point; every other index is
        /// ignored.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1:
                    Point = (int)value;
                    break;
                default:
                    return;
            }
        }

    }
}
