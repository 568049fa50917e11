/*
 * Response carrying the InstanceAbilityRedrawRecipeMaster array, registered as masters at position
 * 0 with an empty default struct as its factory. The serializer fills it through Set and reads it
 * through Get; both accept only index 0 and otherwise return null or do nothing. After filling,
 * SetRepository passes the MasterRepository along with the array through DependentExtensions. No
 * repository is stored in the struct, so only the array present at that call receives it.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetInstanceAbilityRedrawRecipeMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public InstanceAbilityRedrawRecipeMaster[] Masters { get; set; }

        public GetInstanceAbilityRedrawRecipeMastersResponse(InstanceAbilityRedrawRecipeMaster[] masters)
        {
            Masters = masters;
        }

        static GetInstanceAbilityRedrawRecipeMastersResponse()
        {
            TypeRepository.Register(typeof(GetInstanceAbilityRedrawRecipeMastersResponse), new ComplexTypeInfo(typeof(GetInstanceAbilityRedrawRecipeMastersResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(InstanceAbilityRedrawRecipeMaster[]), "masters", 0, false)
            }, 409200203, () => default(GetInstanceAbilityRedrawRecipeMastersResponse), null));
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
            Masters = (InstanceAbilityRedrawRecipeMaster[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            // A null array, as the default factory leaves it, is skipped.
            if (Masters != null)
            {
                DependentExtensions.SetRepository<InstanceAbilityRedrawRecipeMaster, MasterRepository>(Masters, repository);
            }
        }
    }
}
