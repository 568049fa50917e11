/*
 * Shows a valiant's ability trees as tabs, each with an icon and a points label, above one
 * AbilityTreeView for the tree in focus, with reset and return buttons. SetData checks that the
 * source is a ValiantSkillTreePageModel and lets the base take it. It then pushes TreeModel, Trees
 * and CanSkillReset into the setter properties and builds the tabs. Later source notifications for
 * those three names repeat only the matching push. Turning a tab on asks the page model to change
 * tree, and the header button opens the skill reset dialog for the valiant.
 */
using System.Linq;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.Inventories;
using System.Collections.Generic;
using System;

namespace Belsavio.Pages.Valiant
{
    [DataContextType(typeof(ValiantSkillTreePageModel))]
    public class ValiantSkillTreeView : CommonView, ICommonSuppressibleDialogUser, IDataContextType, ResourceModel.IAssetConsumer, Controls.IConsumableDialogUser
    {
        [SerializeField]
        private CommonButton _headerButton;
        [SerializeField]
        private AbilityTreeView _treeView;
        [SerializeField]
        private List<Image> _iconImages;
        [SerializeField]
        private List<Text> _pointTexts;
        [SerializeField]
        private List<CommonToggle> _tabToggles;
        [SerializeField]
        private CommonButton _returnButton;

        Type IDataContextType.DataContextType => typeof(ValiantSkillTreePageModel);
        
        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            // Labels are set once, at initialization, from localized terms.
            _headerButton.Label = ScriptLocalization.TermDefinition_ValiantSkillTreeView.Reset;
            _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
        }

        [BindingProperty("TreeModel")]
        public AbilityTreeViewModel TreeModel
        {
            set
            {
                // Hands the model to the child tree view, which binds it on its own.
                _treeView.DataContext = value;
            }
        }

        [BindingProperty("Trees")]
        public IEnumerable<AbilityLearningTree> Trees
        {
            set
            {
                // Pairs each points label with the tree at the same index, and labels with no tree
                // keep their text. For example, three labels and two trees fill only the first two
                // labels.
                for (var i = 0; i < _pointTexts.Count; i++)
                {
                    var model = value.ElementAtOrDefault(i);
                    if (model == null)
                    {
                        continue;
                    }

                    var textLabel = _pointTexts[i];
                    // Each label then follows its tree's AvailablePoint item changes, and the
                    // subscription is added to Disposables.
                    Disposables.Add(model.AvailablePoint.SubscribeItemChanged(p => textLabel.text = p.Point.ToString()));
                }
            }
        }

        [BindingProperty("CanSkillReset")]
        public bool CanSkillReset
        {
            // Gates only the reset button; the click handler itself is wired in OnDataInitialized.
            set { _headerButton.Interactable = value; }
        }

        private void OnDataInitialized(ValiantSkillTreePageModel data)
        {
            // The tab whose tree id matches the current TreeModel's tree starts on.
            InitializeTab(data.Trees.ToArray(), data.TreeModel.Tree.TreeId);

            // The click subscription goes into DataContextDisposables, and it starts the reset
            // dialog for the captured data.ValiantId without awaiting it.
            DataContextDisposables.Add(_headerButton.Click.Subscribe(() =>
                this.GetConsumableDialogManager().ShowValiantSkillResetAsync(data.ValiantId).FireAndForget()));
        }

        private void InitializeTab(AbilityLearningTree[] trees, int defaultTreeId)
        {
            // Walks the toggles by index. A toggle that has a tree at the same index is shown,
            // labelled, given an icon and wired, and one without a tree is hidden. With four
            // toggles and two trees, toggles 0 and 1 show and toggles 2 and 3 are hidden.
            foreach (var bind in _tabToggles.Select((v, i) => new { v, i }))
            {
                var tree = trees.ElementAtOrDefault(bind.i);
                var toggle = bind.v;
                var icon = _iconImages.ElementAtOrDefault(bind.i);

                if (tree != null)
                {
                    toggle.gameObject.SetActive(true);

                    toggle.Label = tree.Name;

                    // The icon load is started through the asset manager and not awaited.
                    icon.SetValiantSkillTreeIconAsync(this.GetAssetManager(), tree.ImageId);
                    // Subscribed before IsOn is set below, so the initial on state reaches
                    // ChangeTab if the toggle raises IsOnChanged for it.
                    DataContextDisposables.Add(toggle.IsOnChanged.Subscribe(isOn => ChangeTab(tree.TreeId, isOn)));
                    toggle.IsOn = tree.TreeId == defaultTreeId;
                }
                else
                {
                    toggle.gameObject.SetActive(false);
                }
            }
        }

        private void ChangeTab(int id, bool isOn)
        {
            // Only the toggle that turns on asks for a tree change, and the one turning off is
            // ignored, so one switch makes a single ChangeTree call. Nothing happens while no page
            // model is set.
            if (isOn && ViewModel != null)
            {
                ViewModel.ChangeTree(id);
            }
        }

        #region CommonView

        internal System.Threading.Tasks.Task AwaitReturn(System.Threading.CancellationToken ct)
        {
            // Gives this button the cancel sound. The returned task completes on the first click
            // or follows ct if it is cancelled.
            _returnButton.Sound = SoundEffectNames.Cancel;
            return _returnButton.Click.ToFirstTask(ct);
        }

        public ValiantSkillTreePageModel ViewModel
        {
            get { return (ValiantSkillTreePageModel)this.DataContext; }
        }

        protected override void SetData(object source)
        {
            // A null source is ignored and the current data stays in place.
            if (source == null || this == null) return;

            var viewModel = source as ValiantSkillTreePageModel;
            if (viewModel == null)
            {
                // A source of any other type is rejected with InvalidCastException before the base
                // sees it.
                throw new System.InvalidCastException($"{source.GetType()} can't cast {typeof(ValiantSkillTreePageModel)}");
            }

            base.SetData(source);

            SetData(viewModel);
        }

        private void SetData(ValiantSkillTreePageModel data)
        {
            // These are the same pushes the property-change handler makes, followed by the tab and
            // button wiring, which happens only here.
            this.TreeModel = data.TreeModel;
            this.Trees = data.Trees;
            this.CanSkillReset = data.CanSkillReset;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var vm = this.DataContext as ValiantSkillTreePageModel;
            if (vm == null) return;
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var vm = this.DataContext as ValiantSkillTreePageModel;
            if (vm == null) return;

            // Matches on literal names, so renaming one of these model properties needs the string
            // changed here as well.
            if (e.PropertyName == "TreeModel")
            {
                this.TreeModel = vm.TreeModel;
            }
            if (e.PropertyName == "Trees")
            {
                this.Trees = vm.Trees;
            }
            if (e.PropertyName == "CanSkillReset")
            {
                this.CanSkillReset = vm.CanSkillReset;
            }
        }
        #endregion
    }
}
