/*
 * Treats an NPC message condition as met when a given message id counts as read. That holds when
 * the caller passes isRead as true, or when the repository's CityWalkerReadInfos inventory holds
 * an entry for RequiredId. Its only field is RequiredId, registered at index 0. CityWalkerMaster
 * resolves that same id against the master repository supplied through SetRepository.
 */
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
using WelneLio.Inventories;

namespace Belsavio.DataModels
{
    public class CityNpcConditionNpcMessage : CityNpcCondition, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public override bool IsEnough(SyncRepository repository, bool? isRead)
        {
            // A null isRead counts as false, so the call falls through to the inventory lookup.
            if (isRead ?? false)
            {
                return true;
            }

            // The id is converted to an Identity for the lookup, and any non-null item counts as
            // read.
            return ((IInventory<CityWalkerReadInfo>)repository.CityWalkerReadInfos).GetItem(RequiredId.ToIdentity()) != null;
        }

        public override CityNpcConditionType Discriminator => CityNpcConditionType.NpcMessage;
        
        public int RequiredId { get; set; }
        
        public CityNpcConditionNpcMessage()
        {}

        public CityNpcConditionNpcMessage(int requiredId)
        {
            RequiredId = requiredId;
        }

        static CityNpcConditionNpcMessage()
        {
            TypeRepository.Register(typeof(CityNpcConditionNpcMessage),
                new MergedChildTypeInfo(
                    typeof(CityNpcConditionNpcMessage),
                    new[]
                    {
                        new RecordFieldInfo(typeof(int), "required_id", 0),
                    },
                    3260810705ul, () => new CityNpcConditionNpcMessage(), optionalFieldStartIndex: 2));
        }

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return RequiredId;
                default: return null;
            }
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 0: return RequiredId;
                default: return default(Number);
            }
        }

        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: RequiredId = (int)value; break;
            }
        }
        
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 0: RequiredId = (int)value; break;
            }
        }

        /// <summary>
        /// The class lists IDependent&lt;MasterRepository&gt; again, so this member re-implements
        /// it; it stores into the same inherited _masters field that the base property reads.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }

        /// <summary>
        /// The lookup runs on every access and throws NullReferenceException if SetRepository has
        /// not yet supplied a master repository.
        /// </summary>
        public CityWalkerMaster CityWalkerMaster => MasterRepository.GetCityWalker(RequiredId);
    }
}
