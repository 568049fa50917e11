/*
 * Pairs a victory flag with a list of voice range masters for the outcome of an attack on a city.
 * Both are registered as fields 0 and 1, matching the Order values and the Get and Set cases. The
 * value constructor deep-clones every voice entry into a new array, while the indexed Set stores
 * whatever array it is given.
 */
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.DataModels {
    /// <summary>都市への部隊攻撃の結果、耐久値低下に伴うもの</summary>
    [GeneratedCommon.DataContractAttribute()]
    public class AttackCityVoice : GeneratedCommon.Reflection.IRecordAccessor {
        /// <summary>
        /// Plain bool, so a blank instance from New reads false.
        /// </summary>
        [GeneratedCommon.DataMemberAttribute(Name="is_victory", Order=0)]
        public bool IsVictory { get; set; }
        [GeneratedCommon.DataMemberAttribute(AllowArrayExclusiveType=true, Name="voices", Order=1)]
        public Belsavio.DataModels.FriendshipVoiceLevelRangeMaster[] Voices { get; set; }
        public AttackCityVoice() {
        }
        /// <summary>
        /// A null voices sequence leaves Voices null, and an empty one gives an empty array. With
        /// two entries the result is a new two-element array of clones, so changes to the caller's
        /// entries do not reach this record.
        /// </summary>
        public AttackCityVoice(bool isVictory, System.Collections.Generic.IEnumerable<Belsavio.DataModels.FriendshipVoiceLevelRangeMaster> voices) {
            this.IsVictory = isVictory;
            if ((voices != null)) {
                this.Voices = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(voices, a => GeneratedCommon.Reflection.ClonerExtensions.DeepClone(a)));
            }
        }
        /// <summary>
        /// Goes through the value constructor, so the copy gets cloned voice entries rather than
        /// sharing them with the source.
        /// </summary>
        public AttackCityVoice(Belsavio.DataModels.AttackCityVoice x) : 
                this(x.IsVictory, x.Voices) {
        }
        static AttackCityVoice() {
            GeneratedCommon.Reflection.TypeRepository.Register(
                        typeof(AttackCityVoice),
                        new GeneratedCommon.Reflection.ComplexTypeInfo(
                                typeof(AttackCityVoice),
                                new GeneratedCommon.Reflection.RecordFieldInfo[] {
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(bool), "is_victory", 0
                                        ),
                                    new GeneratedCommon.Reflection.RecordFieldInfo(
                                            typeof(Belsavio.DataModels.FriendshipVoiceLevelRangeMaster[]), "voices", 1
                                        )
                                }, -1825663589,
                                New,
                                null
                            )
                    );
        }
        private static Belsavio.DataModels.AttackCityVoice New() {
            return new Belsavio.DataModels.AttackCityVoice();
        }
        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index) {
            switch (index) {
            case 0:
                return this.IsVictory;
            case 1:
                return this.Voices;
            default:
                return null;
            }
        }
        /// <summary>
        /// Index 0 throws on null because bool is a value type; index 1 accepts null and stores the
        /// array reference without cloning.
        /// </summary>
        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value) {
            switch (index) {
            case 0:
                this.IsVictory = ((bool)(value));
                break;
            case 1:
                this.Voices = ((Belsavio.DataModels.FriendshipVoiceLevelRangeMaster[])(value));
                break;
            }
        }
    }
}
