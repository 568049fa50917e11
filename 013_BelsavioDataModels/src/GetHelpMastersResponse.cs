/*
 * Response holding the HelpMaster array, registered as field masters at position 0 with a default
 * struct as the factory result. Get and Set expose that array by index, and when the array is
 * present SetRepository hands the MasterRepository over with it through DependentExtensions. The
 * struct keeps no repository itself, so the link reaches only the array that was in Masters at the
 * time of the call.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetHelpMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public HelpMaster[] Masters { get; set; }

        public GetHelpMastersResponse(HelpMaster[] masters)
        {
            Masters = masters;
        }

        static GetHelpMastersResponse()
        {
            TypeRepository.Register(typeof(GetHelpMastersResponse), new ComplexTypeInfo(typeof(GetHelpMastersResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(HelpMaster[]), "masters", 0, false)
            }, 411109655, () => default(GetHelpMastersResponse), null));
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
            Masters = (HelpMaster[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // Skipped while Masters is null, for example before Set has run.
            if (Masters != null)
            {
                DependentExtensions.SetRepository<HelpMaster, MasterRepository>(Masters, repository);
            }
        }
    }
}
