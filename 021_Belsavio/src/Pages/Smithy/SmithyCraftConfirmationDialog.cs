/*
 * Shows a confirmation before crafting a smithy equipment item, and returns true as the dialog
 * result only when the player commits to it. The model copies cost, time, grade, level and several
 * flags from a SmithyEquipmentModel once, in its constructor. The view reads those values in
 * SetBindingThis, which runs at start when a model is already set and again on every later data
 * context change. The OK handler takes one of three paths: a suppressible duplicate warning, an
 * enhancer-removal warning, or an immediate close with true. Cancel closes the dialog without a
 * value.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.Common.Thumbnail;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Pages.Equipment;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Smithy
{
    [DataContextType(typeof(SmithyCraftConfirmationDialogModel))]
    public class SmithyCraftConfirmationDialog : ResultDialogBase<bool>, WelneLio.UI.Controls.IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IDialogUser
    {
        [SerializeField] private Text _titleText = null;
        [SerializeField] private Text _descriptionText = null;
        [SerializeField] private ContentControl _thumbnailContent = null;
        [SerializeField] private Text _nameText = null;
        /// <summary>
        /// Each InfoProperty pairs a caption Text, set once in StartInternal, with a value Text
        /// that SetBindingThis refills for each model.
        /// </summary>
        [SerializeField] InfoProperty _level = default;
        [SerializeField] InfoProperty _grade = default;
        [SerializeField] InfoProperty _part = default;
        [SerializeField] Image _partIconImage = null;
        /// <summary>
        /// Every image in this list gets the coin icon in StartInternal; the loads are started and
        /// not awaited.
        /// </summary>
        [SerializeField] private List<Image> _costIconImages = null;
        [SerializeField] private Text _currentCoinText = null;
        [SerializeField] private Text _resultCoinText = null;
        [SerializeField] private GameObject _timeGroup = null;
        [SerializeField] private Text _timeText = null;
        [SerializeField] private Text _lackLevelCautionText = null;
        [SerializeField] private CommonButton _cancelButton = null;
        [SerializeField] private CommonButton _okButton = null;

        Type IDataContextType.DataContextType
        {
            get { return typeof(SmithyCraftConfirmationDialogModel); }
        }

        public new SmithyCraftConfirmationDialogModel ViewModel
        {
            get { return (SmithyCraftConfirmationDialogModel)DataContext; }
        }

        /// <summary>
        /// DataContextChanged reports only later changes, so a model that is already present is
        /// bound directly below. A null data context returns early and leaves the previous values
        /// on screen.
        /// </summary>
        void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (ViewModel == null)
                {
                    return;
                }

                SetBindingThis(ViewModel);
                SetThumbnail(ViewModel?.Thumbnail);
            });

            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetThumbnail(ViewModel?.Thumbnail);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();

            // OnStart runs before the captions are written, so an existing model is bound first
            // and the static labels are filled afterwards.
            OnStart();

            _titleText.text = ScriptLocalization.TermDefinition_Common.Confirm.InsertAutoSpacing(10);

            _grade.Label.text = ScriptLocalization.TermDefinition_Common.Grade;
            _level.Label.text = ScriptLocalization.TermDefinition_Common.EquipmentLevel;
            _part.Label.text = ScriptLocalization.TermDefinition_Common.EquipmentSlot;

            _cancelButton.Label = ScriptLocalization.TermDefinition_Common.Cancel;
            _cancelButton.Sound = SoundEffectNames.Cancel;
            // The cancel subscription goes into Disposables and so lasts as long as the dialog.
            // The OK handler is tied to the bound model instead.
            Disposables.Add(_cancelButton.Click.Subscribe(_ => Close()));

            // The OK label is not set here, because it depends on the recipe type and
            // SetBindingThis fills it.
            _okButton.Sound = SoundEffectNames.Ok;

            _costIconImages.ForEach(x => x.SetParameterCodeIconAsync(this.GetAssetManager(), ParameterCode.Coin).FireAndForget());
        }

        void SetThumbnail(EquipmentContentModel value)
        {
            _thumbnailContent.DataContext = value;
        }

        void SetBindingThis(SmithyCraftConfirmationDialogModel data)
        {
            _okButton.Label = data.RecipeType.Format();

            _nameText.text = data.Name;
            _grade.Value.text = data.Grade.FormatGrade();
            _level.Value.text = data.RequiredLevel.ToString();
            _part.Value.text = data.BodyPart.Format();
            _partIconImage.SetEquipmentPartIconAsync(this.GetAssetManager(), data.BodyPart);

            // 交換コイン
            _currentCoinText.text = data.CurrentCoin.ToSeparateString();
            // Shows the balance after paying. For example, 12000 held and 3500 required shows
            // 8500. The subtraction is done in long, so a cost above the balance gives a negative
            // figure.
            _resultCoinText.text = (data.CurrentCoin - data.RequiredCoin).ToSeparateString();

            // 必要時間
            var isInstantType = data.CraftEquipmentType == CraftEquipmentActionType.Instantly;
            // The time row is hidden only for instant crafts, but the time text is still formatted
            // for every type.
            _timeGroup.SetActive(!isInstantType);
            _timeText.text = TimeSpan.FromSeconds(data.RequiredSeconds).Format();

            // A recipe type other than the three cases leaves the description text as it was
            // before.
            switch (data.RecipeType)
            {
                case EquipmentRecipeType.Creation:
                case EquipmentRecipeType.Upgrade:
                    _descriptionText.text = string.Format(ScriptLocalization
                        .TermDefinition_SmithyCraftConfirmationDialog
                        .WouldYouLikeToThisEquipmentFormat, data.RecipeType.Format());
                    break;

                case EquipmentRecipeType.Evolution:
                    _descriptionText.text = ScriptLocalization
                        .TermDefinition_SmithyCraftConfirmationDialog
                        .WouldYouLikeToEvolveThisEquipment;
                    break;
            }

            // The caution's visibility is updated on every bind, but its text is written only when
            // the caution is shown.
            _lackLevelCautionText.gameObject.SetActive(data.LacksHeroLevel);
            if (data.LacksHeroLevel)
                _lackLevelCautionText.text = ScriptLocalization
                    .TermDefinition_SmithyCraftConfirmationDialog
                    .CannotEquipBecauseYouAreBelowTheLevelRequiredToEquip;

            // The handler is registered with DataContextDisposables rather than Disposables, and
            // it captures this data instance rather than reading ViewModel on click.
            DataContextDisposables.Add(_okButton.Click.Subscribe(_ =>
            {
                // The checks run in order, so when both IsCreated and LacksEnhancerSlot are set,
                // only the duplicate warning appears.
                if (data.IsCreated)
                {
                    this.ShowCommonSuppressibleDialogAsync(DialogSuppressionTarget.DuplicateEquipment,
                            ScriptLocalization
                                .TermDefinition_SmithyCraftConfirmationDialog
                                .YouAlreadyHaveThisEquipmentAreYouSureToCraftSameAccessoryCanBeEquippedInTwoPlacesAtTheSameTime)
                        .OnSuccess(r =>
                        {
                            // Declining leaves this confirmation open, so the player can still
                            // cancel.
                            if (r)
                            {
                                Close(true);
                            }
                        }).FireAndForget();
                }
                else if (data.LacksEnhancerSlot)
                {
                    // エンハンサースロットがない場合、エチャントさせた後に削除する
                    var message = string.Format(ScriptLocalization
                        .TermDefinition_SmithyCraftConfirmationDialog.ConfirmRemoveTheEnhancerAfterEvolutionFormat,
                        data.EnhancerSlotCount + 1);
                    // The message is formatted with EnhancerSlotCount + 1; for example, 2
                    // available slots put 3 into the text.
                    this.GetDialogGroup().ShowWarningMessageAsync(message, this.GetNavigationToken())
                        .OnSuccess(r =>
                        {
                            if (r)
                            {
                                Close(true);
                            }
                            Close();
                        }).FireAndForget();
                }
                else
                {
                    // Neither flag is set, so the craft is confirmed at once.
                    Close(true);
                }
            }));
        }

        /// <summary>
        /// Serializable so that Unity can fill the label and value Text pair from the inspector.
        /// </summary>
        [Serializable]
        private struct InfoProperty
        {
            [SerializeField] private Text _label;
            [SerializeField] private Text _value;

            public Text Label { get => _label; set => _label = value; }
            public Text Value { get => _value; set => _value = value; }
        }
    }

    /// <summary>
    /// Holds a snapshot taken at construction. All setters are private and only the constructor
    /// assigns them, so a change in coin or level needs a new model.
    /// </summary>
    public class SmithyCraftConfirmationDialogModel 
    {
        public SmithyCraftConfirmationDialogModel(
            SmithyEquipmentModel equipment,
            long currentCoin,
            int currentValiantLevel,
            int currentValiantId,
            CraftEquipmentActionType type)
        {
            Thumbnail = equipment.CreateEquipmentContentModel(currentValiantId);
            Thumbnail.ColorTransition = ThumbnailContentModelBase.ColorTransitionType.Disabled;

            Name = equipment.Name;
            RequiredCoin = equipment.CraftCost;
            RequiredSeconds = equipment.RequiredSeconds;
            Grade = equipment.Grade;
            RequiredLevel = equipment.RequiredLevel; 
            BodyPart = equipment.Part;
            RecipeType = equipment.Info.RecipeType;
            IsCreated = equipment.Info.IsCreated;
            CraftEquipmentType = type;

            CurrentCoin = currentCoin;
            _valiantLevel = currentValiantLevel;

            // The comparison is strict, so a level equal to RequiredLevel is enough. For example,
            // required 30 and level 30 gives false.
            LacksHeroLevel = RequiredLevel > _valiantLevel;
            LacksEnhancerSlot = equipment.Info.LacksEnhancerSlot();
            // This is the number of slots the equipment has now, and it is used only in the
            // enhancer warning message.
            EnhancerSlotCount = equipment.Equipment.AvailableEnhancerSlots.Length;
        }

        public EquipmentContentModel Thumbnail { get; private set; }

        public string Name { get; private set; }
        public int RequiredCoin { get; private set; }
        public int RequiredSeconds{ get; private set; }
        public int Grade{ get; private set; }
        public int RequiredLevel{ get; private set; }
        public BodyPart BodyPart{ get; private set; }
        public long CurrentCoin { get; private set; }
        public EquipmentRecipeType RecipeType { get; private set; }
        public CraftEquipmentActionType CraftEquipmentType { get; private set; }
        public bool IsCreated { get; private set; }
        private int _valiantLevel;

        public bool LacksHeroLevel
        {
            get; private set;
        }

        public bool LacksEnhancerSlot
        {
            get; private set;
        }

        public int EnhancerSlotCount
        {
            get; private set;
        }
    }
}
