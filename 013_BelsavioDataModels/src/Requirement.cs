/*
 * Defines the base for conditions that report a display name and a sufficiency state, each
 * computed on demand from two injected repositories. The explicit IDependent methods route
 * injection into protected virtual overloads, so subclasses can extend it. Name and Sufficiency
 * then pass the stored repositories to the abstract GetName and CheckSufficiency.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
    public abstract class Requirement : IDependent<MasterRepository>, IDependent<RequiredRepository>
    {
        protected RequiredRepository _repository;
        private MasterRepository _masters;
        protected abstract string GetName(MasterRepository masters);
        /// <summary>
        /// 要件の充足状況を判定します。
        /// </summary>
        /// <param name="repository"></param>
        /// <returns></returns>
        internal abstract RequirementSufficiency CheckSufficiency(RequiredRepository repository);

        /// <summary>
        /// 段階
        /// </summary>
        public virtual int Grade => 0;
        /// <summary>
        /// 値
        /// </summary>
        public virtual long Value => 0;
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            SetRepository(repository);
        }
        protected virtual void SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        void IDependent<RequiredRepository>.SetRepository(RequiredRepository repository)
        {
            SetRepository(repository);
        }
        protected virtual void SetRepository(RequiredRepository repository)
        {
            _repository = repository;
        }
        /// <summary>
        /// Null until a RequiredRepository has been injected.
        /// </summary>
        public virtual IObservable<object> Changed => _repository?.Changed;
        public string Name => GetName(_masters);
        /// <summary>
        /// Recomputed on every read. With no repository injected the argument is null, and each
        /// subclass decides what that means.
        /// </summary>
        public RequirementSufficiency Sufficiency => CheckSufficiency(_repository);
    }
    static class RequirementExtensions
    {
        /// <summary>
        /// Injects the master repository first and the required repository second into each
        /// requirement of the sequence.
        /// </summary>
        internal static IEnumerable<Requirement> With(this IEnumerable<Requirement> requirements, MasterRepository masters, RequiredRepository repository)
            => requirements.With<Requirement, MasterRepository>(masters).With<Requirement, RequiredRepository>(repository);
    }
}
