/*
 * Represents a friendship-grade reward for the valiant template named by MasterId, where Quantity
 * also serves as the sort order. As an IValiantDependency it reports only a template and no skin.
 * GetCondition therefore checks only whether that template is unlocked or granted in the same
 * reward list. The record layout is quantity at index 0 and master_id at index 1.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class RewardPlanFriendshipGrade : RewardPlan, IValiantDependency, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        ValiantTemplateMaster IValiantDependency.TemplateMaster => ValiantTemplateMaster;
        /// <summary>
        /// A null skin makes GetCondition skip its skin check completely for this reward.
        /// </summary>
        ValiantSkinTemplate   IValiantDependency.SkinTemplate   => null;

        /// <summary>
        /// Sorting is by the grade amount, not the template, so a grade-5 reward orders after a
        /// grade-2 reward whatever their MasterId.
        /// </summary>
        public override long Order => Quantity;

        public override RewardPlanType Discriminator => RewardPlanType.FriendshipGrade;

        public int MasterId{ get; set; } // master_id

        public RewardPlanFriendshipGrade(){}
        public RewardPlanFriendshipGrade( long quantity, int masterId )
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        static RewardPlanFriendshipGrade()
        {
            // Indices 0 and 1 must match the cases in the accessor methods below.
            TypeRepository.Register( typeof(RewardPlanFriendshipGrade), new MergedChildTypeInfo(
                typeof(RewardPlanFriendshipGrade),
                new[]
                {
                    new RecordFieldInfo( type: typeof(long), name: "quantity", index: 0, isDefinitelyAssigned: true ), 
                    new RecordFieldInfo( type: typeof(int), name: "master_id", index: 1, isDefinitelyAssigned: true ), 
                },
                -1016555246,
                () => new RewardPlanFriendshipGrade(),
                13 ) );
        }

        object IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0:
                    return Quantity;
                case 1:
                    return MasterId;
            }

            return null;
        }
        Number IRecordNumberAccessor.GetNumber( int index )
        {
            switch( index )
            {
                case 0:
                    return (Number)Quantity;
                case 1:
                    return (Number)MasterId;
            }

            return default(Number);
        }

        void IRecordAccessor.Set( int index, object value )
        {
            switch( index )
            {
                case 0:
                    Quantity = (long)value;
                    break;
                case 1:
                    MasterId = (int)value;
                    break;
            }
        }

        void IRecordNumberAccessor.SetNumber( int index, Number value )
        {
            switch( index )
            {
                case 0:
                    Quantity = (long)value;
                    break;
                case 1:
                    MasterId = (int)value;
                    break;
            }
        }

        #region DependencyAccessors
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
        }
        /// <summary>
        /// Reads the protected field directly; this is the same object the MasterRepository
        /// property returns. The template is looked up on every access.
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => _masters.GetValiantTemplate( MasterId );
        #endregion
    }
}
