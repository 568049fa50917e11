/*
 * Represents the unlocking of one skin, given by a template id and a skin id. The display data for
 * IValiantTemplate and the voice data are delegated to a skin object. That object is built from
 * the template master on first use and then cached. As an IValiantDependency it reports only its
 * template. GetCondition also scans rewards of this type to decide whether another dependency's
 * skin will be granted alongside them. The record layout is quantity, template_master_id and
 * skin_template_id at indices 0–2.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public class RewardPlanValiantSkinUnlock : RewardPlan, IValiantDependency, IValiantTemplate, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        /// <summary>
        /// Filled on first use and then kept. A later change to TemplateMasterId or SkinTemplateId
        /// does not rebuild it.
        /// </summary>
        private IValiantTemplate _valiantSkin;

        ValiantTemplateMaster IValiantDependency.TemplateMaster => ValiantTemplateMaster;
        ValiantSkinTemplate   IValiantDependency.SkinTemplate   => null;

        /// <summary>
        /// The template order and the skin id are bitwise ORed. For example, 1000 | 3 gives 1003
        /// because the low bits of 1000 are zero, so skins of one template sort next to each other.
        /// </summary>
        public override long Order => ValiantTemplateMaster.Order | SkinTemplateId;
        /// <summary>
        /// The cast reaches the explicit interface member, so the name comes from the cached skin.
        /// </summary>
        public override string Name => ((IValiantTemplate)this).DefaultName;

        /// <summary>
        /// The first access builds the skin from the template master and stores it. Later accesses
        /// return the stored object.
        /// </summary>
        private IValiantTemplate ValiantSkin => _valiantSkin ?? (_valiantSkin = ValiantTemplateMaster.CreateValiantSkin( SkinTemplateId ));

        string IValiantTemplate.DefaultName      => ValiantSkin.DefaultName;
        int    IValiantTemplate.ImageId          => ValiantSkin.ImageId;
        int    IValiantTemplate.MarchAnimationId => ValiantSkin.MarchAnimationId;
        string IValiantTemplate.Description      => ValiantSkin.Description;

        public ValiantTemplateVoiceMaster VoiceMaster => ValiantSkin.VoiceMaster;

        public override RewardPlanType Discriminator => RewardPlanType.ValiantSkinUnlock;

        public int TemplateMasterId{ get; set; } // template_master_id

        public int SkinTemplateId{ get; set; } // skin_template_id

        public RewardPlanValiantSkinUnlock(){}
        public RewardPlanValiantSkinUnlock( long quantity, int templateMasterId, int skinTemplateId )
        {
            Quantity = quantity;
            TemplateMasterId = templateMasterId;
            SkinTemplateId = skinTemplateId;
        }

        static RewardPlanValiantSkinUnlock()
        {
            // Indices 0–2 must match the cases in the accessor methods below.
            TypeRepository.Register( typeof(RewardPlanValiantSkinUnlock), new MergedChildTypeInfo(
                typeof(RewardPlanValiantSkinUnlock),
                new[]
                {
                    new RecordFieldInfo( type: typeof(long), name: "quantity", index: 0, isDefinitelyAssigned: true ), 
                    new RecordFieldInfo( type: typeof(int), name: "template_master_id", index: 1, isDefinitelyAssigned: true ), 
                    new RecordFieldInfo( type: typeof(int), name: "skin_template_id", index: 2, isDefinitelyAssigned: true ), 
                },
                -964174669,
                () => new RewardPlanValiantSkinUnlock(),
                14 ) );
        }

        object IRecordAccessor.Get( int index )
        {
            switch( index )
            {
                case 0:
                    return Quantity;
                case 1:
                    return TemplateMasterId;
                case 2:
                    return SkinTemplateId;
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
                    return (Number)TemplateMasterId;
                case 2:
                    return (Number)SkinTemplateId;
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
                    TemplateMasterId = (int)value;
                    break;
                case 2:
                    SkinTemplateId = (int)value;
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
                    TemplateMasterId = (int)value;
                    break;
                case 2:
                    SkinTemplateId = (int)value;
                    break;
            }
        }

        #region DependencyAccessors
        void IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
        }
        /// <summary>
        /// Looked up on every access. Only ValiantSkin's first build and Order call it once the
        /// skin is cached.
        /// </summary>
        public ValiantTemplateMaster ValiantTemplateMaster => MasterRepository.GetValiantTemplate( TemplateMasterId );
        #endregion
    }
}
