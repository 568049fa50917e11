/*
 * Carries the HelpGroupMaster array of a help-group masters response, registered as field masters
 * at position 0 and read or written through the index-based accessors. After the serializer fills
 * Masters, SetRepository passes the MasterRepository along with the array through
 * DependentExtensions, so it must run after Set; an array stored later receives no repository from
 * this struct.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetHelpGroupMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public HelpGroupMaster[] Masters { get; set; }

        public GetHelpGroupMastersResponse(HelpGroupMaster[] masters)
        {
            Masters = masters;
        }

        static GetHelpGroupMastersResponse()
        {
            TypeRepository.Register(typeof(GetHelpGroupMastersResponse), new ComplexTypeInfo(typeof(GetHelpGroupMastersResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(HelpGroupMaster[]), "masters", 0, false)
            }, -583607413, () => default(GetHelpGroupMastersResponse), null));
        }

        object IRecordAccessor.Get(int index)
        {
            if (index == 0)
            {
                return Masters;
            }
            return null;
        }

        Number IRecordNumberAccessor.GetNumber(int index)
        {
            return default(Number);
        }

        void IRecordAccessor.Set(int index, object value)
        {
            if (index != 0)
            {
                return;
            }
            Masters = (HelpGroupMaster[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // A null Masters, as in default(GetHelpGroupMastersResponse) from the registered
            // factory, skips the forwarding instead of passing null on to DependentExtensions.
            if (Masters != null)
            {
                DependentExtensions.SetRepository<HelpGroupMaster, MasterRepository>(Masters, repository);
            }
        }
    }
}
