/*
 * Carries three optional settings, an approval flag, a comment and a recommendation flag, as one
 * kind of alliance administration, tagged by a fixed Discriminator. The static constructor
 * registers the three fields with their names and positions in TypeRepository as a child type,
 * along with _New and a per-subclass number. Get and Set use the same positions 0 to 2. Each of
 * the three values may be null independently.
 */
#pragma warning disable 0219
using UniRx;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using WelneLio.Reflection;
using WelneLio.Inventories;
namespace Belsavio.DataModels
{
    public class AllianceAdministrationRecruit : AllianceAdministration, IRecordAccessor
    {
        #region Properties

        public override AllianceAdministrationType Discriminator { get { return AllianceAdministrationType.Recruit; } }

        /// <summary>
        /// Nullable, so null is a third state apart from true and false.
        /// </summary>
        public bool? RequiresApproval { get; set; }

        public string RecruitmentComment { get; set; }

        public bool? IsRecommendedAlliance { get; set; }

        #endregion

        #region Constructors

        public AllianceAdministrationRecruit()
        {
            // Do nothing
        }

        /// <summary>
        /// Each argument is stored as given, nulls included.
        /// </summary>
        public AllianceAdministrationRecruit(bool? requiresApproval, string recruitmentComment, bool? isRecommendedAlliance)
        {
            RequiresApproval = requiresApproval;
            RecruitmentComment = recruitmentComment;
            IsRecommendedAlliance = isRecommendedAlliance;
        }

        /// <summary>
        /// Copies all three values. A null x throws NullReferenceException.
        /// </summary>
        public AllianceAdministrationRecruit(AllianceAdministrationRecruit x)
            :
            this(x.RequiresApproval, x.RecruitmentComment, x.IsRecommendedAlliance)
        {
            // Do nothing
        }

        #endregion

        #region Static

        static AllianceAdministrationRecruit()
        {
            // Runs once, before first use of the class. Positions 0 to 2 must stay in step with
            // the cases in Get and Set, and the bool? types must match the casts there.
            var r0 = TypeRepository.Register(typeof(AllianceAdministrationRecruit),
                                             new MergedChildTypeInfo(typeof(AllianceAdministrationRecruit),
                                                                     new[] {
                                                                         new RecordFieldInfo(typeof(bool?), "requires_approval", 0),
                                                                         new RecordFieldInfo(typeof(string), "recruitment_comment", 1),
                                                                         new RecordFieldInfo(typeof(bool?), "is_recommended_alliance", 2),
                                                                     },
                                                                     -961223212,
                                                                     _New,
                                                                     64,
                                                                     null));
        }

        static AllianceAdministrationRecruit _New()
        {
            return new AllianceAdministrationRecruit();
        }

        #endregion

        #region IRecordAccessor members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0:
                    // A null RequiresApproval boxes to null, which matches the result for an
                    // unknown position.
                    return RequiresApproval;
                case 1:
                    return RecruitmentComment;
                case 2:
                    return IsRecommendedAlliance;
            }
            // Any position outside 0 to 2 returns null.
            return null;
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0:
                    // Null clears the flag to null. A non-bool value throws InvalidCastException.
                    RequiresApproval = (bool?)value;
                    break;
                case 1:
                    RecruitmentComment = (string)value;
                    break;
                case 2:
                    // Same rule as position 0: null stays null, while true and false are stored as
                    // given.
                    IsRecommendedAlliance = (bool?)value;
                    break;
            }
        }

        #endregion
    }
}
