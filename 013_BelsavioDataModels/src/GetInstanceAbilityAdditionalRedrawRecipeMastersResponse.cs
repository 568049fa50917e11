/*
 * Response for additional redraw recipe masters: one array of
 * InstanceAbilityAdditionalRedrawRecipeMaster at position 0, wire name masters. The registered
 * factory yields default, so a new instance has a null array until Set at index 0 stores one, and
 * a value of another type makes the cast throw InvalidCastException. SetRepository then forwards
 * the MasterRepository to the array through DependentExtensions and does nothing while the array
 * is null.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
    public struct GetInstanceAbilityAdditionalRedrawRecipeMastersResponse : IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        public InstanceAbilityAdditionalRedrawRecipeMaster[] Masters { get; set; }

        public GetInstanceAbilityAdditionalRedrawRecipeMastersResponse(InstanceAbilityAdditionalRedrawRecipeMaster[] masters)
        {
            Masters = masters;
        }

        static GetInstanceAbilityAdditionalRedrawRecipeMastersResponse()
        {
            TypeRepository.Register(typeof(GetInstanceAbilityAdditionalRedrawRecipeMastersResponse), new ComplexTypeInfo(typeof(GetInstanceAbilityAdditionalRedrawRecipeMastersResponse), new RecordFieldInfo[]
            {
                new RecordFieldInfo(typeof(InstanceAbilityAdditionalRedrawRecipeMaster[]), "masters", 0, false)
            }, -120713269, () => default(GetInstanceAbilityAdditionalRedrawRecipeMastersResponse), null));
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

        /// <summary>
        /// Writes through the interface land in the boxed struct, so a copy unboxed before the call
        /// keeps a null array.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            if (index != 0)
            {
                return;
            }
            Masters = (InstanceAbilityAdditionalRedrawRecipeMaster[])value;
        }

        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
        }

        /// <summary>
        /// The struct itself stores no repository, unlike the class-based candidates response.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            if (Masters != null)
            {
                DependentExtensions.SetRepository<InstanceAbilityAdditionalRedrawRecipeMaster, MasterRepository>(Masters, repository);
            }
        }
    }
}
