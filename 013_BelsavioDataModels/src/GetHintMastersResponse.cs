/*
 * Response carrying the HintMaster array as field masters at position 0. The serializer writes it
 * through Set and reads it through Get, both keyed on index 0, and then SetRepository forwards the
 * MasterRepository to the array through DependentExtensions. The forwarding happens only when
 * SetRepository runs, so an array that replaces Masters afterwards gets no repository from this
 * struct.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetHintMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public HintMaster[] Masters { get; set; }

        public GetHintMastersResponse(HintMaster[] masters)
        {
            Masters = masters;
        }

        static GetHintMastersResponse()
        {
            TypeRepository.Register(typeof(GetHintMastersResponse), new ComplexTypeInfo(typeof(GetHintMastersResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(HintMaster[]), "masters", 0, false)
            }, 1976290799, () => default(GetHintMastersResponse), null));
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
            Masters = (HintMaster[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // A null array, the state of default(GetHintMastersResponse), leaves nothing to
            // forward to.
            if (Masters != null)
            {
                DependentExtensions.SetRepository<HintMaster, MasterRepository>(Masters, repository);
            }
        }
    }
}
