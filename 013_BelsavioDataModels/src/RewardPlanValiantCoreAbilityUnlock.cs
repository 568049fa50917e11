/*
 * Represents the unlocking of a core ability given by MasterId. The template and the optional skin
 * are taken from that ability's master, so as an IValiantDependency it can require a particular
 * skin as well as the template. Name prefers the skin's override name when one exists. Every
 * member reads the ability master through the repository again, so a single Name call can trigger
 * several lookups.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class RewardPlanValiantCoreAbilityUnlock : RewardPlan, IValiantDependency, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        ValiantTemplateMaster IValiantDependency.TemplateMaster => ValiantCoreAbilityMaster.ValiantTemplateMaster;
        /// <summary>
        /// Without a SkinTemplateId the dependency has no skin and GetCondition checks only the
        /// template. With one, the skin is fetched from the ability's template.
        /// </summary>
        ValiantSkinTemplate   IValiantDependency.SkinTemplate   => ValiantCoreAbilityMaster.SkinTemplateId == null ? null : ValiantCoreAbilityMaster.ValiantTemplateMaster.GetSkinTemplate( ValiantCoreAbilityMaster.SkinTemplateId.GetValueOrDefault() );

        /// <summary>
        /// Sorting is by the ability's own master id, not by its template.
        /// </summary>
        public override long Order => MasterId;

        /// <summary>
        /// With a skin id, the name is taken from the skin's OverrideTemplate. If that template is
        /// null or has a null DefaultName, the template's DefaultName is used. Without a skin id,
        /// the template's name is used directly.
        /// </summary>
        public override string Name => ValiantCoreAbilityMaster.SkinTemplateId.HasValue == true ? ValiantCoreAbilityMaster.ValiantTemplateMaster.GetSkinTemplate( ValiantCoreAbilityMaster.SkinTemplateId.GetValueOrDefault() ).OverrideTemplate?.DefaultName ?? ValiantCoreAbilityMaster.ValiantTemplateMaster.DefaultName : ValiantCoreAbilityMaster.ValiantTemplateMaster.DefaultName;

        public override RewardPlanType Discriminator => RewardPlanType.ValiantCoreAbilityUnlock;

        public int MasterId{ get; set; } // master_id

        public RewardPlanValiantCoreAbilityUnlock(){}
        public RewardPlanValiantCoreAbilityUnlock( long quantity, int masterId )
        {
            Quantity = quantity;
            MasterId = masterId;
        }

        static RewardPlanValiantCoreAbilityUnlock()
        {
            // Indices 0 and 1 must match the cases in the accessor methods below.
            TypeRepository.Register( typeof(RewardPlanValiantCoreAbilityUnlock), new MergedChildTypeInfo(
                typeof(RewardPlanValiantCoreAbilityUnlock),
                new[]
                {
                    new RecordFieldInfo( type: typeof(long), name: "quantity", index: 0, isDefinitelyAssigned: true ), 
                    new RecordFieldInfo( type: typeof(int), name: "master_id", index: 1, isDefinitelyAssigned: true ), 
                },
                -1956766327,
                () => new RewardPlanValiantCoreAbilityUnlock(),
                16 ) );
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
        /// Looked up on every access and never cached. Each member above that names it performs its
        /// own lookup.
        /// </summary>
        public ValiantCoreAbilityMaster ValiantCoreAbilityMaster => MasterRepository.GetValiantCoreAbility( MasterId );
        #endregion
    }
}
