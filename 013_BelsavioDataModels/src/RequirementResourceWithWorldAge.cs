/*
 * Narrows a resource requirement by a world age. Both repositories are forwarded to the inner
 * world-age requirement, and a buyable shortfall turns into Lack when that age has not been
 * reached.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;

namespace Belsavio.DataModels
{
    public class RequirementResourceWithWorldAge : RequirementResource
    {
        private RequirementWorldAge _requirementWorldAge;
        internal RequirementResourceWithWorldAge(ParameterIndexedValue resource, RequirementWorldAge requirementWorldAge) : base(resource)
        {
            this._requirementWorldAge = requirementWorldAge;
        }
        protected override void SetRepository(MasterRepository repository)
        {
            base.SetRepository(repository);
            // Keeps the inner requirement wired to the same repositories, since its Sufficiency
            // reads its own injected copies.
            _requirementWorldAge.With(repository);
        }
        protected override void SetRepository(RequiredRepository repository)
        {
            base.SetRepository(repository);
            _requirementWorldAge.With(repository);
        }
        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
        {
            var baseResult = base.CheckSufficiency(repository);
            // The base result is checked first, so a null repository yields Enough without
            // consulting the world age. For example, a resource shortfall with current age id 2
            // against a required 3 gives Lack, while an Enough result is kept whatever the age.
            if (baseResult == RequirementSufficiency.Buyable && _requirementWorldAge.Sufficiency != RequirementSufficiency.Enough)
                return RequirementSufficiency.Lack;
            return baseResult;
        }
    }
}
