/*
 * Detail dialog for one skill tree node. It shows the node's name, description and content, a list
 * of its grades, the tree's icon and point label, and the points available, and it offers an
 * upgrade button and a close button. SetData checks the model type, applies each bound property in
 * turn, then wires the upgrade button. SourcePropertyChanged re-applies whichever property the
 * model reports. An upgrade click asks the model to upgrade and plays a sound on success; when a
 * CanUpgrade value arrives with the node at maximum grade, the dialog plays the same sound and
 * closes itself.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio;
using Belsavio.ResourceModel;
using GeneratedCommon;
using GeneratedCommon.RtsClient;
using GeneratedCommon.Tasks;
using GeneratedCommon.Data;
using TaskNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Type = System.Type;

namespace Belsavio.Pages.Valiant
{
    [DataContextType(typeof(ValiantSkillTreeDetailDialogModel))]
    public class ValiantSkillTreeDetailDialog : ResultDialogBase<AbilityUpgradeDialogResult>, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
    {
        [SerializeField]
        private Text _titleText = default!;
        [SerializeField]
        private Text _descriptionText = default!;
        /// <summary>
        /// Index 0 holds the level label and index 1 the increase-amount label.
        /// </summary>
        [SerializeField]
        private List<Text> _labelTexts = default!;
        [SerializeField]
        private ContentControl _nodeContent = default!;
        [SerializeField]
        private ListView _gradeContentList = default!;
        [SerializeField]
        private Image _treeIconImage = default!;
        [SerializeField]
        private Text _pointLabelText = default!;
        [SerializeField]
        private Text _pointValueText = default!;
        [SerializeField]
        private CommonButton _closeButton = default!;
        /// <summary>
        /// The first footer button serves as the upgrade button.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _footerButtons = default!;

        Type IDataContextType.DataContextType { get { return typeof(ValiantSkillTreeDetailDialogModel); } }

        public CommonButton UpgradeButton { get { return _footerButtons[0]; } }

        protected override void StartInternal()
        {
            _labelTexts[0].text = I2.Loc.ScriptLocalization.TermDefinition_Common.Level;
            _labelTexts[1].text = I2.Loc.ScriptLocalization.TermDefinition_Common.IncreaseAmount;
            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Sound = SoundEffectNames.Cancel;
            Disposables.Add(_closeButton.Click.Subscribe(_ =>
            {
                Close();
            }));
            // Set here so that a close through the close button reports None.
            Result = AbilityUpgradeDialogResult.None;
        }

        private void OnDataInitialized(ValiantSkillTreeDetailDialogModel data)
        {
            UpgradeButton.Sound = SoundEffectNames.Ok;
            UpgradeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.LevelUp;
            UpgradeButton.Name = "UpgradeButton";
            // Added to DataContextDisposables and made once per SetData; the handler captures
            // data, so it upgrades the model that was set at that time.
            DataContextDisposables.Add(UpgradeButton.Click.Subscribe(_ =>
            {
                // The returned task is not awaited, and the sound plays only if the upgrade task
                // succeeds.
                data.UpgradeValiantSkill()
                    .OnSuccess(() =>
                    {
                        this.Play(SoundEffectNames.GetSkill);
                    }, this)
                    .FireAndForget();
            }));
        }

        [BindingProperty("NodeContentModel")]
        public AbilityTreeNodeContentModel NodeContentModel
        {
            set
            {
                _titleText.text = value.Name;
                // The node content control receives the whole model as its data context.
                _nodeContent.DataContext = value;
                _descriptionText.text = value.Description;
            }
        }

        [BindingProperty("CanUpgrade")]
        public bool CanUpgrade
        {
            set
            {
                // Disabling only blocks clicks; the close below runs whenever a value arrives with
                // the node at max grade, whether the value is true or false.
                UpgradeButton.Interactable = value;
                // In SetData the base has stored the model before this runs, so opening on a node
                // already at max grade plays the sound and closes at once.
                if (ViewModel != null)
                {
                    if (ViewModel.NodeContentModel.Grade.IsMax)
                    {
                        this.Play(SoundEffectNames.GetSkill);
                        Close();
                    }
                }
            }
        }

        [BindingProperty("GradeContentModels")]
        public AbilityNodeDetailGradeContentModel[] GradeContentModels{ set{ _gradeContentList.DataContext = value; } }

        [BindingProperty("Tree")]
        public Belsavio.DataModels.AbilityLearningTree Tree
        {
            set
            {
                _pointLabelText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_ValiantSkillTreeDetailDialog.PointFormat, value.Name);
                // The icon load is started and not awaited; the point label is set right away.
                _treeIconImage.SetValiantSkillTreeIconAsync(this.GetAssetManager(), value.ImageId);
            }
        }

        [BindingProperty("AvailablePoint")]
        public int AvailablePoint{ set{ _pointValueText.text = value.ToString(); } }


        public ValiantSkillTreeDetailDialogModel? ViewModel { get { return (ValiantSkillTreeDetailDialogModel?)DataContext; } }

        protected override void SetData(object source)
        {
            if (source == null || this == null)
                return;

            var data = source as ValiantSkillTreeDetailDialogModel;
            // Any other source type throws before the base stores it.
            if (data == null) throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.ValiantSkillTreeDetailDialogModel");
            base.SetData(source);

            SetData(data);
        }

        private void SetData(ValiantSkillTreeDetailDialogModel data)
        {
            // Properties are applied before OnDataInitialized, so the upgrade button is wired
            // after the view shows the model's state; the CanUpgrade setter reads the node through
            // ViewModel, which base.SetData has already set.
            NodeContentModel = data.NodeContentModel;
            CanUpgrade = data.CanUpgrade;
            GradeContentModels = data.GradeContentModels;
            Tree = data.Tree;
            AvailablePoint = data.AvailablePoint;
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var dc = DataContext as ValiantSkillTreeDetailDialogModel;
            if (dc == null) return;
        }

        protected override void SourcePropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var dc = DataContext as ValiantSkillTreeDetailDialogModel;
            if (dc == null) return;

            // Each name maps to the setter of the same name; AvailablePoint arrives when the model
            // re-raises its node's change.
            switch (e.PropertyName)
            {
                case "NodeContentModel":
                    NodeContentModel = dc.NodeContentModel;
                    break;

                case "CanUpgrade":
                    CanUpgrade = dc.CanUpgrade;
                    break;

                case "GradeContentModels":
                    GradeContentModels = dc.GradeContentModels;
                    break;

                case "Tree":
                    Tree = dc.Tree;
                    break;

                case "AvailablePoint":
                    AvailablePoint = dc.AvailablePoint;
                    break;
            }
        }
    }
}
