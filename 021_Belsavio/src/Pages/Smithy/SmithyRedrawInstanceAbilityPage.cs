/*
 * Shows the page where a piece of equipment's awakened abilities are reshuffled. It displays the
 * equipment's details, thumbnail, required materials, coin cost and three ability lists, and it
 * offers tasks that other code can await. OnStart binds the view model the same three ways as on
 * other pages: on a data context change, on a property change notice, and at once. The redraw
 * button opens a confirmation dialog, and only an accepted result completes the _redrawTcs source
 * that AwaitRedraw returns. AwaitSelectMaterial gives the id of a clicked required material, and
 * AwaitReturn waits for the back button. _costText is written both by SetRedrawInstanceAbilityInfo
 * and by SetCost.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio.UI;
using Belsavio.ResourceModel;
using Belsavio.Pages;
using Belsavio.Pages.Equipment;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using TaskNavigation.Behaviours;

namespace Belsavio.Pages.Smithy
{
        [DataContextType(typeof (SmithyRedrawInstanceAbilityPageModel))]
        public partial class SmithyRedrawInstanceAbilityPage : PageViewBase<MainScene>, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
        {
                Type IDataContextType.DataContextType => typeof (SmithyRedrawInstanceAbilityPageModel);

                public SmithyRedrawInstanceAbilityPageModel ViewModel => (SmithyRedrawInstanceAbilityPageModel) base.DataContext;

                private void OnStart()
                {
                        // The refresh order matters for _costText. SetRedrawInstanceAbilityInfo
                        // sets its text and colour, and then SetCost overwrites the text with the
                        // model's Cost, so after a full bind the text comes from Cost but the
                        // colour still comes from the info object.
                        this.DataContextChanged.Subscribe(delegate(object dc) {
                                if (ViewModel == null)
                                {
                                        return;
                                }
                                SetBindingThis(ViewModel);
                                SetRedrawInstanceAbilityInfo(((ViewModel != null) ? ViewModel.RedrawInstanceAbilityInfo : null));
                                SetEquipment(((ViewModel != null) ? ViewModel.Equipment : null));
                                SetEquipmentThumbnail(((ViewModel != null) ? ViewModel.EquipmentThumbnail : null));
                                SetItemSufficiencies(((ViewModel != null) ? ViewModel.ItemSufficiencies : null));
                                SetCost((ViewModel != null) ? ViewModel.Cost : 0);
                                SetEquipmentAbilities(((ViewModel != null) ? ViewModel.EquipmentAbilities : null));
                                SetInstanceAbilities(((ViewModel != null) ? ViewModel.InstanceAbilities : null));
                                SetEnhancerAbilities(((ViewModel != null) ? ViewModel.EnhancerAbilities : null));
                        });
                        // Each notice refreshes only its own control. Several setters dereference
                        // the value without a null check, so the model must not raise these
                        // notices while RedrawInstanceAbilityInfo, Equipment or EquipmentThumbnail
                        // is null.
                        base.SourcePropertyChangedEvent.Subscribe(delegate(WelneLio.UI.Controls.BindingTarget.EventPattern<PropertyChangedEventArgs> value) {
                                string propertyName = value.EventArgs.PropertyName;
                                switch (propertyName)
                                {
                                case "RedrawInstanceAbilityInfo":
                                        SetRedrawInstanceAbilityInfo(((ViewModel != null) ? ViewModel.RedrawInstanceAbilityInfo : null));
                                        break;

                                case "Equipment":
                                        SetEquipment(((ViewModel != null) ? ViewModel.Equipment : null));
                                        break;

                                case "EquipmentThumbnail":
                                        SetEquipmentThumbnail(((ViewModel != null) ? ViewModel.EquipmentThumbnail : null));
                                        break;

                                case "ItemSufficiencies":
                                        SetItemSufficiencies(((ViewModel != null) ? ViewModel.ItemSufficiencies : null));
                                        break;

                                case "Cost":
                                        SetCost((ViewModel != null) ? ViewModel.Cost : 0);
                                        break;

                                // SmithyEquipment is recognised but updates nothing on this page.
                                case "SmithyEquipment":
                                        break;

                                case "EquipmentAbilities":
                                        SetEquipmentAbilities(((ViewModel != null) ? ViewModel.EquipmentAbilities : null));
                                        break;

                                case "InstanceAbilities":
                                        SetInstanceAbilities(((ViewModel != null) ? ViewModel.InstanceAbilities : null));
                                        break;

                                case "EnhancerAbilities":
                                        SetEnhancerAbilities(((ViewModel != null) ? ViewModel.EnhancerAbilities : null));
                                        break;
                                }
                        });
                        if (ViewModel != null)
                        {
                                SetBindingThis(ViewModel);
                                SetRedrawInstanceAbilityInfo(((ViewModel != null) ? ViewModel.RedrawInstanceAbilityInfo : null));
                                SetEquipment(((ViewModel != null) ? ViewModel.Equipment : null));
                                SetEquipmentThumbnail(((ViewModel != null) ? ViewModel.EquipmentThumbnail : null));
                                SetItemSufficiencies(((ViewModel != null) ? ViewModel.ItemSufficiencies : null));
                                SetCost((ViewModel != null) ? ViewModel.Cost : 0);
                                SetEquipmentAbilities(((ViewModel != null) ? ViewModel.EquipmentAbilities : null));
                                SetInstanceAbilities(((ViewModel != null) ? ViewModel.InstanceAbilities : null));
                                SetEnhancerAbilities(((ViewModel != null) ? ViewModel.EnhancerAbilities : null));
                        }
                }

                /// <summary>
                /// The redraw button is the first entry of the serialized footer list, so that list
                /// must hold at least one button.
                /// </summary>
                public CommonButton RedrawButton => this._footerButtons[0];

                protected override void StartInternal()
                {
                        // Binding runs before the labels are set. The coin icon loads
                        // asynchronously and may appear after StartInternal has returned.
                        this.OnStart();
                        this._titleText.text = ScriptLocalization.TermDefinition_Common.AwakenedShuffle;
                        this._grade.Label.text = ScriptLocalization.TermDefinition_Common.Grade;
                        this._level.Label.text = ScriptLocalization.TermDefinition_Common.EquipmentLevel;
                        this._part.Label.text = ScriptLocalization.TermDefinition_Common.EquipmentSlot;
                        this._candidateListButton.Label = ScriptLocalization.TermDefinition_Common.AbilityCandidate;
                        this._requirementHeaderText.text = ScriptLocalization.TermDefinition_Common.RequiredElements;
                        this._acquisitionButton.Label = ScriptLocalization.TermDefinition_Common.Gain;
                        this._abilityHeaderText.text = ScriptLocalization.TermDefinition_Common.EquipmentAbility;
                        this._instanceAbilityHeaderText.text = ScriptLocalization.TermDefinition_Common.AwakenAbility;
                        this._enhancerAbilityHeaderText.text = ScriptLocalization.TermDefinition_Common.CardAbility;
                        this.RedrawButton.Label = ScriptLocalization.TermDefinition_SmithyRedrawInstanceAbilityPage.Shuffle;
                        this._returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
                        Task task = this._costIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Coin);
                        task.FireAndForget();
                }

                private void SetBindingThis(SmithyRedrawInstanceAbilityPageModel value)
                {
                        base.DataContextDisposables.Add(this._candidateListButton.Click.Subscribe(delegate() {
                                Task task = TaskHelper.StartCoroutine(this.ShowInstanceAbilityCandidateListDialogIterator(value), null);
                                task.FireAndForget();
                        }));
                        // The confirmation runs as a coroutine, and its outcome reaches callers
                        // only through _redrawTcs.
                        base.DataContextDisposables.Add(this.RedrawButton.Click.Subscribe(delegate() {
                                Task task = TaskHelper.StartCoroutine(this.ShowConfirmationDialogIterator(value), null);
                                task.FireAndForget();
                        }));
                        base.DataContextDisposables.Add(this._acquisitionButton.Click.Subscribe(delegate(ViewEventPattern _) {
                                // RedrawInstanceAbilityInfo is read when the click happens, so the
                                // resource dialog always gets the cost from the latest info the
                                // model holds.
                                ConsumableDialogUserExtensions.GetConsumableDialogManager(this).ShowResourceAsync(value.RedrawInstanceAbilityInfo.GetRequirementCost()).FireAndForget();
                        }));
                }

                private void SetRedrawInstanceAbilityInfo(RedrawInstanceAbilityInfo value)
                {
                        // The caution text is hidden when Format returns null or an empty string.
                        // If LacksCoin is true, the cost turns red and both the lack icon and the
                        // acquisition button appear. If it is false, the cost is black and both
                        // are hidden. CanRedraw alone decides whether the redraw button can be
                        // pressed.
                        string text = value.Format();
                        this._cautionText.gameObject.SetActive(!string.IsNullOrEmpty(text));
                        this._cautionText.text = text;
                        this.RedrawButton.Interactable = value.CanRedraw;
                        bool lacksCoin = value.LacksCoin();
                        this._costText.color = (lacksCoin ? ColorConstants.Red : ColorConstants.Black);
                        this._costText.text = value.Cost.ToSeparateString();
                        this._lackIconImage.gameObject.SetActive(lacksCoin);
                        this._acquisitionButton.gameObject.SetActive(lacksCoin);
                }

                private void SetEquipment(Belsavio.DataModels.Equipment value)
                {
                        this._nameText.text = value.Name;
                        this._grade.Value.text = value.Grade.FormatGrade();
                        this._level.Value.text = value.RequiredLevel.ToString();
                        this._part.Value.text = value.Part.Format();
                        // The part icon loads asynchronously, and this method does not wait for
                        // it.
                        this._partIconImage.SetEquipmentPartIconAsync(this.GetAssetManager(), value.Part);
                }

                private void SetEquipmentThumbnail(EquipmentContentModel value)
                {
                        // This changes the model that is passed in: its colour transition is set
                        // to Disabled before it is shown, so the thumbnail never shows that
                        // transition here.
                        value.ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled;
                        this._thumbnailContent.DataContext = value;
                }

                private void SetItemSufficiencies(ItemSufficiencyContentModel<DataModels.Material>[] value)
                {
                        this._requirementContentListView.DataContext = value;
                }

                private void SetCost(int value)
                {
                        this._costText.text = value.ToSeparateString();
                }

                private void SetEquipmentAbilities(AbilityContentModel[] value)
                {
                        this._abilityContentListView.DataContext = value;
                }

                private void SetInstanceAbilities(AbilityContentModel[] value)
                {
                        // EmptyIfNull makes a null array count as empty, so the group is hidden
                        // for both null and zero-length input. The list view still receives the
                        // original value, null included.
                        this._instanceAbilityGroup.SetActive(value.EmptyIfNull().Any());
                        this._instanceAbilityListView.DataContext = value;
                }

                private void SetEnhancerAbilities(AbilityContentModel[] value)
                {
                        this._enhancerAbilityGroup.SetActive(value.EmptyIfNull().Any());
                        this._enhancerAbilityListView.DataContext = value;
                }

                /// <summary>
                /// Pending callers share one completion source; a call after it has ended starts a
                /// new one, so each await waits for a new confirmation.
                /// </summary>
                public Task AwaitRedraw(CancellationToken ct)
                {
                        // IsCompleted is also true for a source that ended by cancellation, so a
                        // source that has ended in any way is replaced rather than reused.
                        if (this._redrawTcs.Task.IsCompleted)
                        {
                                this._redrawTcs = new TaskCompletionSource<Null>();
                        }
                        ct.Register(this._redrawTcs);
                        return this._redrawTcs.Task;
                }

                public Task<int> AwaitSelectMaterial(CancellationToken ct)
                {
                        // Completes on the first click in the requirement list. The item must be
                        // an ItemSufficiencyContentModel of Material, and the result is the Id of
                        // its Info.Item.
                        return this._requirementContentListView.ItemClicked.ToFirstTask(ct, false).OnSuccess((ItemEventPattern x) => ((ItemSufficiencyContentModel<DataModels.Material>) x.EventArgs.Item).Info.Item.Id);
                }

                public Task AwaitReturn(CancellationToken ct)
                {
                        return this._returnButton.Click.ToFirstTask(ct, false);
                }

                private System.Collections.IEnumerator ShowInstanceAbilityCandidateListDialogIterator(SmithyRedrawInstanceAbilityPageModel value)
                {
                        // Yielding the dialog task makes the coroutine wait until the candidate
                        // list dialog closes.
                        yield return this.GetDialogGroup().ShowModalDialogAsync(value.CreateSmithyInstanceAbilityCandidateListDialogModel());
                }

                /// <summary>
                /// Only an accepted confirmation completes AwaitRedraw.
                /// </summary>
                private System.Collections.IEnumerator ShowConfirmationDialogIterator(SmithyRedrawInstanceAbilityPageModel value)
                {
                        Task<bool> task = this.GetDialogGroup().ShowModalResultDialogAsync<bool>(value.CreateSmithyRedrawConfirmationDialogModel());
                        yield return task;
                        // The result is read only after the yield, so the dialog has finished by
                        // then. A false result leaves AwaitRedraw waiting for a later
                        // confirmation. TrySetResult quietly ignores an acceptance when the source
                        // has already ended.
                        if (task.Result)
                        {
                                this._redrawTcs.TrySetResult(default(Null));
                        }
                }

                [SerializeField]
                private Text _titleText;

                [SerializeField]
                private Text _cautionText;

                [SerializeField]
                private ContentControl _thumbnailContent;

                [SerializeField]
                private Text _nameText;

                [SerializeField]
                private SmithyRedrawInstanceAbilityPage.InfoProperty _level;

                [SerializeField]
                private SmithyRedrawInstanceAbilityPage.InfoProperty _grade;

                [SerializeField]
                private SmithyRedrawInstanceAbilityPage.InfoProperty _part;

                [SerializeField]
                private Image _partIconImage;

                [SerializeField]
                private CommonButton _candidateListButton;

                [SerializeField]
                private Text _requirementHeaderText;

                [SerializeField]
                private ListView _requirementContentListView;

                [SerializeField]
                private Image _costIconImage;

                [SerializeField]
                private Text _costText;

                [SerializeField]
                private Image _lackIconImage;

                [SerializeField]
                private CommonButton _acquisitionButton;

                [SerializeField]
                private Text _abilityHeaderText;

                [SerializeField]
                private ListView _abilityContentListView;

                [SerializeField]
                private GameObject _instanceAbilityGroup;

                [SerializeField]
                private Text _instanceAbilityHeaderText;

                [SerializeField]
                private ListView _instanceAbilityListView;

                [SerializeField]
                private GameObject _enhancerAbilityGroup;

                [SerializeField]
                private Text _enhancerAbilityHeaderText;

                [SerializeField]
                private ListView _enhancerAbilityListView;

                [SerializeField]
                private List<CommonButton> _footerButtons;

                [SerializeField]
                private CommonButton _returnButton;

                /// <summary>
                /// AwaitRedraw replaces this with a new source once it has completed; until then
                /// every caller shares this one.
                /// </summary>
                private TaskCompletionSource<Null> _redrawTcs = new TaskCompletionSource<Null>();

                /// <summary>
                /// Pairs the label text and the value text of one info row, both set in the
                /// inspector. Text is a reference type, so setting _grade.Label.text changes the
                /// scene object even though this is a struct.
                /// </summary>
                [Serializable]
                private struct InfoProperty
                {
                        public Text Label
                        {
                                get
                                {
                                        return this._label;
                                }
                                set
                                {
                                        this._label = value;
                                }
                        }

                        public Text Value
                        {
                                get
                                {
                                        return this._value;
                                }
                                set
                                {
                                        this._value = value;
                                }
                        }

                        [SerializeField]
                        private Text _label;

                        [SerializeField]
                        private Text _value;
                }
        }
}
