/*
 * View model for the skill tree detail dialog. It wraps one node's content model and its tree, and
 * builds one grade entry per master grade. It keeps CanUpgrade in step by listening to the node: a
 * grade change re-checks CanUpgrade and moves the current-grade mark, and a point change re-checks
 * it and re-raises AvailablePoint. The node listener is removed through Disposables, and
 * UpgradeValiantSkill passes the upgrade request to the node's model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using GeneratedCommon;
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using UnityEngine;
using WelneLio.UI.Controls;

namespace Belsavio
{
    public class ValiantSkillTreeDetailDialogModel : DisposeOnDetachingBindableBase
    {
        private AbilityTreeNodeContentModel _nodeContentModel;
        private bool _canUpgrade;

        public ValiantSkillTreeDetailDialogModel(AbilityTreeNodeContentModel nodeContentModel, AbilityLearningTree tree)
        {
            NodeContentModel = nodeContentModel;

            // Paired with the removal below, so this model stops listening when its disposables
            // are disposed.
            nodeContentModel.PropertyChanged += OnNodeChanged;

            Disposables.Add(Disposable.Create(() =>
            {
                nodeContentModel.PropertyChanged -= OnNodeChanged;
            }));

            // ToArray fixes the instances, so UpdateGrade in OnNodeChanged reaches the same
            // objects the dialog's list shows; a lazy sequence would build new ones on each
            // enumeration.
            GradeContentModels = ToGradeContentModel(nodeContentModel.Node.Info.Master.Grades, nodeContentModel.Grade.Current).ToArray();

            // The check reads only the node, not Tree, so it can run before Tree is assigned.
            InvalidateCanUpgrade();

            Tree = tree;
        }

        public AbilityTreeNodeContentModel NodeContentModel
        {
            get { return _nodeContentModel; }
            private set
            {
                SetProperty(ref _nodeContentModel, value);
            }
        }

        public bool CanUpgrade
        {
            get { return _canUpgrade; }
            private set { SetProperty(ref _canUpgrade, value); }
        }

        public AbilityNodeDetailGradeContentModel[] GradeContentModels { get; private set; }

        public AbilityLearningTree Tree { get; private set; }

        public int AvailablePoint { get { return NodeContentModel.AvailablePoint; } }

        private IEnumerable<AbilityNodeDetailGradeContentModel> ToGradeContentModel(IEnumerable<AbilityGradeMaster> masters, int currentGrade)
        {
            // Grades are numbered from 1 in master order. With three masters and current grade 2,
            // only the second entry is marked current, and a current grade of 0 marks none.
            var grade = 1;
            foreach (var master in masters)
            {
                yield return new AbilityNodeDetailGradeContentModel(master, grade, grade == currentGrade);
                grade++;
            }
        }

        private void InvalidateCanUpgrade()
        {
            var info = NodeContentModel.Node.GetAbilityUpgradeInfo();

            var requirements = info.Requirements.ToArray();
            var isMeetRequirements = requirements.IsEnough();

            // All three conditions must hold; for example, a node below max with its requirements
            // met but AvailablePoint 0 cannot upgrade.
            CanUpgrade = !NodeContentModel.Grade.IsMax && HasAvailablePoint && isMeetRequirements;
        }

        private bool HasAvailablePoint { get { return AvailablePoint > 0; } }

        public Task UpgradeValiantSkill()
        {
            var valiantId = NodeContentModel.ValiantId;
            if (!valiantId.HasValue)
            {
                // Without a valiant id the call returns a faulted task instead of throwing, so
                // callers see the error through the task.
                return Task.FromException(new Exception("来ちゃダメ"));
            }

            var treeId = NodeContentModel.TreeId;
            var nodeId = NodeContentModel.NodeId;

            return NodeContentModel.Model.Upgrade(treeId, nodeId, false);
        }

        private void OnNodeChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Grade":
                    InvalidateCanUpgrade();

                    foreach (var model in GradeContentModels)
                    {
                        model.UpdateGrade(NodeContentModel.Grade.Current);
                    }
                    break;
                case "AvailablePoint":
                    InvalidateCanUpgrade();
                    // The dialog reads AvailablePoint from this model, so the node's change is
                    // re-raised here under the same name.
                    OnPropertyChanged("AvailablePoint");
                    break;
            }
        }
    }
}
