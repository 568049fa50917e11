/*
 * Represents a required amount of a parameter resource whose amount can be changed later, and
 * announces each change alongside the repository's own change stream.
 */
using GeneratedCommon.Reflection;
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Belsavio.DataModels
{
    public class RequirementResource : Requirement
    {
        private ParameterIndexedValue _resource;
        Subject<object> _valueChanged = new Subject<object>();
        internal RequirementResource(ParameterIndexedValue resource)
        {
            // Deep-cloned so that SetValue changes only this requirement's copy and not the
            // caller's value.
            _resource = resource.DeepClone();
        }
        public override long Value => _resource.Value;
        public void SetValue(long value)
        {
            _resource.Value = value;
            // Emits this requirement, so subscribers to Changed can recompute Sufficiency.
            _valueChanged.OnNext(this);
        }
        /// <summary>
        /// base.Changed is null until a RequiredRepository is injected, and Merge rejects a null
        /// source, so read this only after injection.
        /// </summary>
        public override IObservable<object> Changed
            => base.Changed.Merge(_valueChanged);
        protected override string GetName(MasterRepository masters) => "";
        /// <summary>
        /// Never returns Lack: a shortfall is always reported as Buyable, and a null repository as
        /// Enough.
        /// </summary>
        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
            => repository == null ? RequirementSufficiency.Enough : repository.Current.HasEnough(this._resource) ? RequirementSufficiency.Enough : RequirementSufficiency.Buyable;
        public ParameterCode Code => _resource.Code;
    }
}
