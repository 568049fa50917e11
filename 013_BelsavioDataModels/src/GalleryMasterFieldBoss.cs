/*
 * Gallery entry for a group of field bosses, listed in MasterIds, plus a flag for hiding the
 * victory bonus count. It registers a six-field schema and index accessors like the other gallery
 * entries. It also carries a fixed lookup table that turns the first boss's ObjectId into an
 * enhancer id. GetDummyEnhancer uses that table to build a sample Enhancer tied to the repository
 * stored by SetRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
    public class GalleryMasterFieldBoss : GalleryMaster, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        #region Record

        /// <summary>
        /// Registered as non-numeric, so it is handled only by Get and Set, never by the Number
        /// accessors; it may be null when read.
        /// </summary>
        public int[] MasterIds { get; set; }
        public bool? IsVictoryBonusCountHidden { get; set; }

        #endregion


        #region Constructor

        public GalleryMasterFieldBoss() { }

        public GalleryMasterFieldBoss(
            int id,
            int number,
            string hint,
            bool? hideIfNotAquired,
            int[] masterIds,
            bool? isVictoryBonusCountHidden)
        {
            Id = id;
            Number = number;
            Hint = hint;
            HideIfNotAquired = hideIfNotAquired;
            MasterIds = masterIds;
            IsVictoryBonusCountHidden = isVictoryBonusCountHidden;
        }

        #endregion


        #region TypeInfo

        static GalleryMasterFieldBoss()
        {
            // The two array and string fields (master_ids, hint) carry a false flag and are
            // skipped by GetNumber and SetNumber. The remaining four are handled there.
            TypeRepository.Register(typeof(GalleryMasterFieldBoss), new MergedChildTypeInfo(typeof(GalleryMasterFieldBoss), new[]
            {
                new RecordFieldInfo(typeof(int), "id", 0, true),
                new RecordFieldInfo(typeof(int), "number", 1, true),
                new RecordFieldInfo(typeof(string), "hint", 2, false),
                new RecordFieldInfo(typeof(bool?), "hide_if_not_aquired", 3, true),
                new RecordFieldInfo(typeof(int[]), "master_ids", 4, false),
                new RecordFieldInfo(typeof(bool?), "is_victory_bonus_count_hidden", 5, true)
            }, -371960222, () => new GalleryMasterFieldBoss(), 1, null));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Number;
                case 2: return Hint;
                case 3: return HideIfNotAquired;
                case 4: return MasterIds;
                case 5: return IsVictoryBonusCountHidden;
            }
            return null;
        }

        /// <summary>
        /// Index 4 is an int array with no single numeric value, so it returns default(Number) like
        /// index 2 and unknown indexes.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return Id;
                case 1: return Number;
                case 3: return HideIfNotAquired;
                case 5: return IsVictoryBonusCountHidden;
            }
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Id = (int)value; break;
                case 1: Number = (int)value; break;
                case 2: Hint = (string)value; break;
                case 3: HideIfNotAquired = (bool?)value; break;
                case 4: MasterIds = (int[])value; break;
                case 5: IsVictoryBonusCountHidden = (bool?)value; break;
            }
        }

        /// <summary>
        /// Writes to indexes 2 and 4 are ignored here; those fields can only be set through
        /// IRecordAccessor.Set.
        /// </summary>
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: Id = value; break;
                case 1: Number = value; break;
                case 3: HideIfNotAquired = value; break;
                case 5: IsVictoryBonusCountHidden = value; break;
            }
        }
        #endregion


        #region Dependency
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        #endregion

        /// <summary>
        /// Deferred query: each enumeration looks every id up again through MasterRepository, in
        /// MasterIds order. If MasterIds is null, Select throws as soon as the property is read.
        /// </summary>
        public IEnumerable<FieldBossMaster> FieldBossMaster =>
            MasterIds.Select(x => MasterRepository.GetFieldBoss(x));

        /// <summary>
        /// Maps a field boss ObjectId to an enhancer id. Two keys share a value (1000 and 1004 both
        /// give 4), and most keys do not map to a matching number (1014 gives 15, 1015 gives 27).
        /// </summary>
        private static readonly Dictionary<int, int> ToEnhancerId = new Dictionary<int, int>
        {
            {1000, 4}, {1004, 4},
            {1001, 1},
            {1002, 2},
            {1003, 3},
            {1005, 5},
            {1006, 6},
            {1007, 7},
            {1008, 8},
            {1009, 9},
            {1010, 10},
            {1011, 11},
            {1012, 12},
            {1013, 13},
            {1014, 15},
            {1015, 27},
            {1016, 19},
            {1017, 17},
            {1018, 26},
            {2001, 32},
            {2002, 34},
            {2003, 35},
            {2004, 33},
            {2005, 22},
            {2006, 23},
            {2007, 24},
            {3001, 14},
            {3011, 21},
            {3021, 29},
            {3031, 16},
            {3041, 20},
            {3051, 25},
            {3061, 18},
            {3071, 31},
        };

        /// <summary>
        /// Uses only the first boss in MasterIds. If the first boss's ObjectId is 1003, the
        /// enhancer id is 3. An empty MasterIds makes First throw, and an ObjectId missing from
        /// ToEnhancerId throws KeyNotFoundException.
        /// </summary>
        public Enhancer GetDummyEnhancer(int grade)
        {
            return new Enhancer(
                ToEnhancerId[FieldBossMaster.First().ObjectId], grade, 0)
                .With(_masters);
        }

        public override GalleryMasterType Discriminator => GalleryMasterType.FieldBoss;
    }
}
