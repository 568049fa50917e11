/*
 * Models one condition that has to hold before a building, growth or character upgrade, with each
 * subclass deciding how to check itself. Name and Sufficiency are recomputed on every read from
 * the injected repositories; no result is stored. Subclasses cover a required building grade, a
 * learned ability-tree node and a resource amount. The resource amount can be changed later, and
 * Changed signals that change.
 */
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using GeneratedCommon;
using GeneratedCommon.Reflection;

namespace Belsavio.DataModels
{
    /// <summary>
    /// 建設や成長、キャラクターの拡張要求
    /// </summary>
    public abstract class Requirement : IDependent<MasterRepository>, IDependent<RequiredRepository>
    {
        protected RequiredRepository _repository;
        MasterRepository _masters;

        protected abstract string GetName(MasterRepository masters);

        internal abstract RequirementSufficiency CheckSufficiency(RequiredRepository repository);

        public virtual int Grade { get { return 0; } }

        public virtual long Value { get { return 0; } }

        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
        }
        void IDependent<RequiredRepository>.SetRepository(RequiredRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Null when no RequiredRepository has been injected.
        /// </summary>
        public virtual IObservable<object> Changed => _repository?.Changed;

        public string Name => GetName(_masters);

        /// <summary>
        /// 現在の獲得数からこの要求が満たされているかを取得する
        /// </summary>
        public RequirementSufficiency Sufficiency => CheckSufficiency(_repository);

        protected Requirement() { }
    }

    internal static class RequirementExtensions
    {
        /// <summary>
        /// Masters go in first, then the required repository. Both are needed before Name or
        /// Sufficiency is read.
        /// </summary>
        internal static IEnumerable<Requirement> With(this IEnumerable<Requirement> requirements, MasterRepository masters, RequiredRepository repository)
            => requirements.With(masters).With(repository);
    }

    /// <summary>
    /// 建物の拡張毎に必要な建物の要求
    /// </summary>
    public class RequirementBuilding : Requirement
    {
        ConditionBuilding _requirement;

        internal RequirementBuilding(ConditionBuilding requirement)
        {
            _requirement = requirement;
        }

        public override int Grade => _requirement.Grade;

        public int MasterId => _requirement.MasterId;

        protected override string GetName(MasterRepository masters)
        {
            var b = masters.GetBuilding(_requirement.MasterId);
            return b.Name;
        }

        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
        {
            // Building conditions report only Enough or Lack; Buyable never comes from here.
            return _requirement.IsEnough(repository.Buildings) ? RequirementSufficiency.Enough : RequirementSufficiency.Lack;
        }
    }

    /// <summary>
    /// 能力の要求
    /// </summary>
    public class RequirementAbilityNode : Requirement
    {
        ConditionAbilityNode _requirement;
        AbilityLearningTree _tree;

        internal RequirementAbilityNode(ConditionAbilityNode requirement, AbilityLearningTree tree)
        {
            _requirement = requirement;
            _tree = tree;
        }

        protected override string GetName(MasterRepository masters)
        {
            var node = masters.GetAbilityNodeMaster(_requirement);
            return node.Name;
        }

        /// <summary>
        /// Checked against the tree given at construction, not against the repository passed in.
        /// </summary>
        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository) 
            => _requirement.IsEnough(_tree) ? RequirementSufficiency.Enough : RequirementSufficiency.Lack;
    }

    public static class ConditionExtensions
    {
        public static AbilityNodeMaster GetAbilityNodeMaster(this MasterRepository repository, ConditionAbilityNode req)
            => GetAbilityNodeMaster(repository, req.TreeId.Value, req.NodeId);

        public static AbilityNodeMaster GetAbilityNodeMaster(this MasterRepository repository, int treeId, int nodeId)
            => repository.GetAcademyAbility().GetNode(treeId, nodeId);
    }

    /// <summary>
    /// リソースの要求
    /// </summary>
    public class RequirementResource : Requirement
    {
        ParameterIndexedValue _resource;

        System.Reactive.Subjects.Subject<object> _valueChanged = new System.Reactive.Subjects.Subject<object>();

        internal RequirementResource(ParameterIndexedValue resource)
        {
            _resource = resource.DeepClone();
        }

        public override long Value => _resource.Value;

        /// <summary>
        /// 必要数の値を再度SetRepositoryせずに変更します
        /// </summary>
        public void SetValue(long value)
        {
            _resource.Value = value;
            // Emits after the value is stored, so subscribers that re-read Value or Sufficiency
            // see the new amount.
            _valueChanged.OnNext(this);
        }

        public override IObservable<object> Changed
        {
            get {
                // Combines repository changes with amount changes from SetValue. Each read builds
                // a new merged observable.
                return base.Changed.Merge(_valueChanged);
            }
        }

        protected override string GetName(MasterRepository masters)
        {
            return "";
        }

        internal override RequirementSufficiency CheckSufficiency(RequiredRepository repository)
        {
            // Without a repository, the resource is reported as Enough.
            if (repository == null) return RequirementSufficiency.Enough;

            // A shortfall yields Buyable, never Lack. So And over satisfied conditions plus one
            // resource shortfall gives Buyable.
            return repository.Current.HasEnough(_resource) ? RequirementSufficiency.Enough : RequirementSufficiency.Buyable;
        }


        public ParameterCode Code => _resource.Code;
    }
}
