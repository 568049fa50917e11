/*
 * Holds a member's alliance rank and optional assignment type, exposed to the record layer as
 * fields 0 and 1. Both fields are flagged numeric. GetNumber and SetNumber move Type through int?,
 * so the enum travels as its underlying integer. Rank is stored as given; this class does not
 * apply MinRank or MaxRank to it.
 */
using System;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels {
    /// <summary>
    /// Alliance membership.
    /// </summary>
    public class AllianceMembership : IRecordAccessor, IRecordNumberAccessor {
        /// <summary>
        /// Ranks run from 1 to 5 inclusive, so RankLength, set to MaxRank, counts them only because
        /// MinRank is 1.
        /// </summary>
        public const int MinRank = 1;
        public const int MaxRank = 5;

        /// <summary>
        /// Number of alliance ranks.
        /// </summary>
        public const int RankLength = MaxRank;

        /// <summary>
        /// Alliance rank.
        /// </summary>
        public int Rank { get; set; }
        /// <summary>
        /// Assignment type of the alliance membership.
        /// </summary>
        public AllianceAssignmentType? Type { get; set; }

        public AllianceMembership() {
        }

        public AllianceMembership(int rank, AllianceAssignmentType? type) {
            Rank = rank;
            Type = type;
        }

        static AllianceMembership() {
            var fields = new[] {
                new RecordFieldInfo(typeof(int), "rank", 0, true),
                new RecordFieldInfo(typeof(AllianceAssignmentType?), "type", 1, true),
            };
            TypeRepository.Register(typeof(AllianceMembership),
                new ComplexTypeInfo(typeof(AllianceMembership), fields, 485740447, () => new AllianceMembership(), (Func<object, IRecordAccessor>)null));
        }

        object IRecordAccessor.Get(int index) {
            switch (index) {
                case 0: return Rank;
                case 1: return Type;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index) {
            switch (index) {
                case 0: return (Number)Rank;
                // The nullable enum is widened to int? before conversion, so the stored number is
                // Type's underlying value.
                case 1: return (Number)(int?)Type;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value) {
            switch (index) {
                case 0: Rank = (int)value; break;
                case 1: Type = (AllianceAssignmentType?)value; break;
            }
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value) {
            switch (index) {
                case 0: Rank = (int)value; break;
                // This reverses GetNumber by going through int? to the enum; the cast does not
                // check that the integer names a defined AllianceAssignmentType.
                case 1: Type = (AllianceAssignmentType?)(int?)value; break;
            }
        }
    }
}
