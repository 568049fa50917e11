/*
 * Builds and drives the detail popup for a selected field cell, whose result is the field
 * transition the caller should perform next. A data-context change or a property-change event
 * feeds the view model into the Set methods that fill header, status, progress, parameter and
 * position widgets. SetBindingThis picks the action buttons for the cell type and rebuilds them
 * whenever the detail changes. Each button click starts a coroutine that runs checks, shows
 * warnings or sub-dialogs, and ends by closing the dialog with a transition. A resource cell being
 * gathered also starts a once-per-second refresh loop, owned by _cts, that stops when the dialog
 * closes or the gathering time runs out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Common.Operation;
using Belsavio.Common.Profile;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.Models.FieldObjectSelection;
using Belsavio.Pages.Alliance;
using Belsavio.ResourceModel;
using Belsavio.Views.Ranking;
using TaskNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    [WelneLio.DataContextType(typeof(FieldDetailDialogModel))]
    public partial class FieldDetailDialog
        : ResultDialogBase<FieldTransition?>
        , IDataContextType
        , IConsumableDialogUser
        , IFieldPositionNavigatableDialogUser
        , IBookmarkNavigatorUser
        , IAssetConsumer
        , IAudioConsumer
        , IProfileNavigatorUser
        , ICommonSuppressibleDialogUser
    {
        #region Fields
        //==================================================
        [SerializeField]
        private GameObject _headerNameGroup;
        /// <summary>
        /// Header row; SetHeaderNameText shows it only for a non-empty name outside recording mode.
        /// </summary>
        [SerializeField]
        private Text _headerNameText;
        /// <summary>
        /// Holds the user thumbnail. SetUserThumbnail makes it visible and gives it a new data
        /// context each time a user is shown.
        /// </summary>
        [SerializeField]
        private ContentControl _userContent;
        /// <summary>
        /// Becomes visible when an alliance icon is set. Its click opens the alliance profile
        /// through ShowAllianceProfileIterator, which handles only crystal-castle leaders and
        /// drifting boss MVP alliances.
        /// </summary>
        [SerializeField]
        private CommonButton _allianceIconButton;
        [SerializeField]
        private Image _allianceIconImage;
        /// <summary>
        /// Info block. SetInfoGroupActive shows or hides it by detail type, and SetProgressTimer
        /// hides it again when the timer goes away.
        /// </summary>
        [SerializeField]
        private GameObject _infoGroup;
        /// <summary>
        /// Status line written from more than one place: SetBindingThis writes the war-trace or
        /// drifting-boss reminder, and SetDominatingStatus overwrites it with a dominating status
        /// when one is set.
        /// </summary>
        [SerializeField]
        private Text _statusText;
        /// <summary>
        /// Progress block. StartCollectionProgress shows it only for the player's own gathering,
        /// and SetProgressTimer shows it whenever a timer is present.
        /// </summary>
        [SerializeField]
        private GameObject _progressGroup;
        [SerializeField]
        private Image _progressIconImage;
        /// <summary>
        /// Takes ProgressTimer.Progress directly, so the timer's progress value must already be in
        /// the slider's range.
        /// </summary>
        [SerializeField]
        private Slider _progressSlider;
        [SerializeField]
        private Text _progressText;
        /// <summary>
        /// Parameter block, turned on by SetParameter and by StartCollectionProgress when a
        /// gathering job exists.
        /// </summary>
        [SerializeField]
        private GameObject _parameterGroup;
        [SerializeField]
        private Image _parameterIconImage;
        /// <summary>
        /// During a gathering job, only the refresh loop writes this, with the remaining resource
        /// amount. At other times SetParameter writes the static value once.
        /// </summary>
        [SerializeField]
        private Text _parameterText;
        /// <summary>
        /// Payload block, shown only when the gathering job belongs to the player.
        /// </summary>
        [SerializeField]
        private GameObject _payloadGroup;
        [SerializeField]
        private Text _payloadText;
        [SerializeField]
        private GameObject _nameGroup;
        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private GameObject _positionGroup;
        [SerializeField]
        private Text _positionText;
        /// <summary>
        /// Indexed by the button properties below, from 0 to 6, so the list must hold at least
        /// seven buttons in that order. Otherwise those getters throw.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _menuButtons;
        /// <summary>
        /// Searched by sprite name for button icons named "ButtonIcon_" plus the action name.
        /// </summary>
        [SerializeField]
        private List<Sprite> _menuSprites;
        /// <summary>
        /// Owns the running gathering refresh loop. It is cancelled and replaced on every
        /// StartCollectionProgress, cancelled on close, and tied to destruction through
        /// CancelOnDestroy.
        /// </summary>
        private CancellationTokenSource _cts;
        /// <summary>
        /// Set by SetCollection when the cell has a gathering job. SetParameter reads it to leave
        /// the parameter text to the refresh loop.
        /// </summary>
        private bool _isCollectionJob;
        #endregion

        Type IDataContextType.DataContextType
        {
            get { return typeof(FieldDetailDialogModel); }
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException if DataContext holds another type. It
        /// returns null when DataContext is null.
        /// </summary>
        public FieldDetailDialogModel ViewModel
        {
            get { return (FieldDetailDialogModel)DataContext; }
        }

        /// <summary>
        /// Wires the view to its model in a fixed order. It first subscribes to whole data-context
        /// swaps, then to single property changes, and finally applies the model already present.
        /// Subscribing first means a model set at any point is still shown.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                // A swap to no model leaves the widgets as they were. The null-conditional calls
                // below can therefore never see null here.
                if (ViewModel == null) { return; }
                // SetBindingThis runs first because it can close the dialog when Detail is null.
                // It also writes the reminder status text, which SetDominatingStatus may then
                // overwrite.
                SetBindingThis(ViewModel);
                SetCollection(ViewModel?.Collection);
                SetEmpireOwner(ViewModel?.EmpireOwner);
                SetDisplayValue(ViewModel?.DisplayValue);
                SetProgressTimer(ViewModel?.ProgressTimer);
                SetShowStatsText(ViewModel?.ShowStatsText == true);
                SetDominatingStatus(ViewModel?.DominatingStatus);
                SetDominationAlliance(ViewModel == null ? default : ViewModel.DominationAlliance);
                SetPosition(ViewModel == null ? default : ViewModel.Position);
                SetPlayerJoinedAlliance(ViewModel == null ? false : ViewModel.PlayerJoinedAlliance);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Only the nine properties with a Set call refresh the view. Each refreshes just
                // its own widget. The other listed names end without doing anything.
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(ViewModel.Detail):
                        break;
                    case nameof(ViewModel.DisplayGrade):
                        break;
                    case nameof(ViewModel.Relationship):
                        break;
                    case nameof(ViewModel.Player):
                        break;
                    case nameof(ViewModel.IsCollectable):
                        break;
                    case nameof(ViewModel.Scout):
                        break;
                    case nameof(ViewModel.Collection):
                        SetCollection(ViewModel?.Collection);
                        break;
                    case nameof(ViewModel.CrystalCastle):
                        break;
                    case nameof(ViewModel.IsCrystalCastle):
                        break;
                    case nameof(ViewModel.EmpireOwner):
                        SetEmpireOwner(ViewModel?.EmpireOwner);
                        break;
                    case nameof(ViewModel.DisplayValue):
                        SetDisplayValue(ViewModel?.DisplayValue);
                        break;
                    case nameof(ViewModel.IsBarriered):
                        break;
                    case nameof(ViewModel.HasPlayerBarrier):
                        break;
                    case nameof(ViewModel.IsNoWar):
                        break;
                    case nameof(ViewModel.PlayerBarrierHolder):
                        break;
                    case nameof(ViewModel.IsTooFarToMarch):
                        break;
                    case nameof(ViewModel.MaxMarchDistance):
                        break;
                    case nameof(ViewModel.IsPlayerInCentral):
                        break;
                    case nameof(ViewModel.IntersectsTeleportAreas):
                        break;
                    case nameof(ViewModel.IsCapturedValiantsEnable):
                        break;
                    case nameof(ViewModel.DetailChanged):
                        break;
                    case nameof(ViewModel.IsMarchMax):
                        break;
                    case nameof(ViewModel.ProgressTimer):
                        SetProgressTimer(ViewModel?.ProgressTimer);
                        break;
                    case nameof(ViewModel.ShowStatsText):
                        SetShowStatsText(ViewModel?.ShowStatsText == true);
                        break;
                    case nameof(ViewModel.DominatingStatus):
                        SetDominatingStatus(ViewModel?.DominatingStatus);
                        break;
                    case nameof(ViewModel.HasProtectionJob):
                        break;
                    case nameof(ViewModel.DominationAlliance):
                        SetDominationAlliance(ViewModel == null ? default : ViewModel.DominationAlliance);
                        break;
                    case nameof(ViewModel.ShowWarTraceInfo):
                        break;
                    case nameof(ViewModel.World):
                        break;
                    case nameof(ViewModel.Master):
                        break;
                    case nameof(ViewModel.Position):
                        SetPosition(ViewModel == null ? default : ViewModel.Position);
                        break;
                    case nameof(ViewModel.CanTeleport):
                        break;
                    case nameof(ViewModel.HasJobCollection):
                        break;
                    case nameof(ViewModel.RequiredTeleportItem):
                        break;
                    case nameof(ViewModel.HasBeginnersTeleporter):
                        break;
                    case nameof(ViewModel.RequiredSummonableAreaType):
                        break;
                    case nameof(ViewModel.PlayerJoinedAlliance):
                        SetPlayerJoinedAlliance(ViewModel == null ? false : ViewModel.PlayerJoinedAlliance);
                        break;
                    case nameof(ViewModel.IsAdjacentToPlayer):
                        break;
                    case nameof(ViewModel.VisibleTeleportButton):
                        break;
                }
            });
            // Applies the model that was present before the subscriptions existed. It is the same
            // sequence as in the data-context handler, so both paths give the same screen.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetCollection(ViewModel?.Collection);
                SetEmpireOwner(ViewModel?.EmpireOwner);
                SetDisplayValue(ViewModel?.DisplayValue);
                SetProgressTimer(ViewModel?.ProgressTimer);
                SetShowStatsText(ViewModel?.ShowStatsText == true);
                SetDominatingStatus(ViewModel?.DominatingStatus);
                SetDominationAlliance(ViewModel == null ? default : ViewModel.DominationAlliance);
                SetPosition(ViewModel == null ? default : ViewModel.Position);
                SetPlayerJoinedAlliance(ViewModel == null ? false : ViewModel.PlayerJoinedAlliance);
            }
        }

        /// <summary>
        /// The seven named buttons are fixed slots in _menuButtons. SwitchButtonsByType assigns
        /// actions only to the first five; Bookmark and Post keep their own handlers from
        /// SetBindingThis.
        /// </summary>
        private CommonButton BottomButton => _menuButtons[0];

        private CommonButton BottomLeftButton => _menuButtons[1];

        private CommonButton BottomRightButton => _menuButtons[2];

        private CommonButton LeftButton => _menuButtons[3];

        private CommonButton RightButton => _menuButtons[4];

        private CommonButton BookmarkButton => _menuButtons[5];

        private CommonButton PostButton => _menuButtons[6];

        /// <summary>
        /// The dialog appears without a fade-in.
        /// </summary>
        public override bool HasFadeIn => false;

        protected override void StartInternal()
        {
            OnStart();
        }

        /// <summary>
        /// Gives each menu button a name built from its position in the list.
        /// </summary>
        protected override void OnInitialized(CancellationToken ct)
        {
            for (int i = 0, n = _menuButtons.Count; i < n; i++)
            {
                var button = _menuButtons[i];
                button.Name = "MenuButton" + i + 1;
            }
        }

        /// <summary>
        /// Binds a model to the whole dialog. A missing Detail closes the dialog at once. Otherwise
        /// it sets up the type-specific buttons, the name and info areas, the war-trace or
        /// drifting-boss header, and the alliance-icon, bookmark and post handlers. All
        /// subscriptions go into DataContextDisposables so they end with the data context.
        /// </summary>
        private void SetBindingThis(FieldDetailDialogModel value)
        {
            if (value.Detail == null)
            {
                Close();
                return;
            }

            // The progress icon is shown for NPC empires only.
            _progressIconImage.gameObject.SetActive(value.Detail.Discriminator == FieldDetailType.NpcEmpire);

            // SwitchButtonsByType is a lazy iterator. The CompositeDisposable constructor
            // enumerates it, and that step hides the five slots and then wires the ones this cell
            // type needs.
            var disposables = new CompositeDisposable(SwitchButtonsByType(value));
            // The button subscriptions are rebuilt on every DetailChanged. The closure reassigns
            // the local so the next change disposes the latest set. The entry added to
            // DataContextDisposables below reads the same local, so the data-context disposal
            // releases whichever set is current.
            DataContextDisposables.Add(value.DetailChanged.Subscribe(detail =>
            {
                // A null detail means the cell no longer has anything to show, so the dialog
                // closes instead of rebuilding its buttons.
                if (detail == null)
                {
                    Close();
                }
                else
                {
                    disposables.Dispose();
                    disposables = new CompositeDisposable(SwitchButtonsByType(value));
                }
            }));
            DataContextDisposables.Add(Disposable.Create(() => disposables.Dispose()));

            SetFieldName(value.Detail);
            SetInfoGroupActive(value.Detail);
            // War traces show the occupancy reminder and the victor, whose name gets a home-world
            // prefix in Colosseum worlds. Drifting boss traces show the reminder with the MVP
            // alliance name (without a world prefix) and its icon.
            if (value.Detail.Discriminator == FieldDetailType.WarTrace)
            {
                _statusText.text = ScriptLocalization.TermDefinition_FieldDetailDialog.WarTraceOccupancyReminder;
                if (value.Detail.User != null)
                {
                    SetUserThumbnail(value.Detail.User);
                    var isColosseum = value.World.WorldType == WorldType.Colosseum;
                    SetUserName(value.Detail.User, isColosseum);
                }
            }
            else if (value.Detail.Discriminator == FieldDetailType.DriftingFieldBossTrace)
            {
                _statusText.text = ScriptLocalization.TermDefinition_FieldDetailDialog.DriftingFieldBossTraceReminder;
                var detail = (FieldDetailDriftingFieldBossTrace)value.Detail;
                if (detail.MvpAlliance != null)
                {
                    SetAllianceName(detail.MvpAlliance, null);
                    SetAllianceIcon(detail.MvpAlliance);
                }
            }
            DataContextDisposables.Add(_allianceIconButton.Click.Subscribe(_ =>
            {
                TaskHelper.StartCoroutine(ShowAllianceProfileIterator(value)).FireAndForget();
            }));
            DataContextDisposables.Add(BookmarkButton.Click.Subscribe(_ =>
            {
                // Saves the cell as a bookmark, labelled with the formatted detail, for this world
                // and position.
                this.ShowBookmarkEditDialogAsync(value.Detail.Format(), value.World.Id, value.Position, NavigationToken).FireAndForget();
            }));
            DataContextDisposables.Add(PostButton.Click.Subscribe(_ =>
            {
                // Shares the cell's world and position as a GlobalPosition, labelled with the
                // formatted detail.
                this.ShowFieldPositionSendDialogAsync(value.Detail.Format(), new GlobalPosition(value.World.Id, value.Position), NavigationToken).FireAndForget();
            }));
        }

        /// <summary>
        /// Opens the random-teleport consumable dialog. It closes with RandomTeleport only when
        /// that dialog reports true; otherwise this dialog stays open.
        /// </summary>
        private IEnumerator RandomTeleportIterator()
        {
            var task = this.GetConsumableDialogManager().ShowRandomTeleportAsync(NavigationToken);
            yield return task;
            if (task.Result)
            {
                Close(FieldTransition.RandomTeleport);
            }
        }

        /// <summary>
        /// Promotion cells hide the info block. War traces show it only while RemainderTime is
        /// above zero, so a trace at 00:00:00 hides it. All other types show it. A null detail
        /// leaves the block unchanged.
        /// </summary>
        private void SetInfoGroupActive(FieldDetail detail)
        {
            if (detail == null) { return; }
            switch (detail.Discriminator)
            {
                case FieldDetailType.Promotion:
                    _infoGroup.SetActive(false);
                    break;
                case FieldDetailType.WarTrace:
                    var occupancyReminder = (FieldDetailWarTrace)detail;
                    if (occupancyReminder.RemainderTime > TimeSpan.Zero)
                    {
                        _infoGroup.SetActive(true);
                    }
                    else
                    {
                        _infoGroup.SetActive(false);
                    }
                    break;
                default:
                    _infoGroup.SetActive(true);
                    break;
            }
        }

        /// <summary>
        /// The position row is hidden in recording mode. Its visibility is toggled only when it
        /// differs from the wanted state, and the text is written only while the row is shown.
        /// </summary>
        private void SetPosition(PositionIndex value)
        {
            var isActive = !this.GetDataBagValue<RecordingSetting>().IsRecordingMode;
            if (_positionGroup.gameObject.activeSelf != isActive)
            {
                _positionGroup.gameObject.SetActive(isActive);
            }
            if (isActive)
            {
                _positionText.text = value.Format();
            }
        }

        /// <summary>
        /// Sharing a position needs an alliance, so the post button is visible only when the player
        /// has joined one.
        /// </summary>
        private void SetPlayerJoinedAlliance(bool value)
        {
            PostButton.gameObject.SetActive(value);
        }

        /// <summary>
        /// Hides the five action slots, then yields one click subscription for each slot the detail
        /// type needs. Slot choice depends on relationship and flags. For example, a foreign empire
        /// gets Attack at the bottom, AllianceAttack at bottom-left and Scout at bottom-right, plus
        /// Prison on the right when captured valiants are enabled. Obstacle cells and unlisted
        /// types keep every slot hidden.
        /// </summary>
        private IEnumerable<IDisposable> SwitchButtonsByType(FieldDetailDialogModel vm)
        {
            foreach (var btn in new[] { BottomButton, BottomLeftButton, BottomRightButton, LeftButton, RightButton })
            {
                btn.gameObject.SetActive(false);
            }
            var detail = vm.Detail;
            // With no detail, every slot stays hidden and nothing is yielded.
            if (detail == null) { yield break; }
            switch (detail.Discriminator)
            {
                case FieldDetailType.Empire:
                    if (vm.Relationship == UserRelationship.Self)
                    {
                        yield return SwitchButtonByAction(vm, BottomRightButton, FieldDetailAction.Reinforcement, vm.World.IsWatching);
                        yield return SwitchButtonByAction(vm, BottomLeftButton, FieldDetailAction.Barrier, vm.World.IsWatching);
                        yield return SwitchButtonByAction(vm, LeftButton, FieldDetailAction.TeleportRandom, vm.World.IsWatching);
                    }
                    else if (vm.Relationship == UserRelationship.Allied)
                    {
                        yield return SwitchButtonByAction(vm, BottomLeftButton, FieldDetailAction.Reinforcement, vm.World.IsWatching);
                        yield return SwitchButtonByAction(vm, BottomRightButton, FieldDetailAction.AllianceAttackDetail, vm.World.IsWatching);
                    }
                    else
                    {
                        yield return SwitchButtonByAction(vm, BottomButton, FieldDetailAction.Attack, vm.World.IsWatching);
                        yield return SwitchButtonByAction(vm, BottomLeftButton, FieldDetailAction.AllianceAttack, vm.World.IsWatching);
                        yield return SwitchButtonByAction(vm, BottomRightButton, FieldDetailAction.Scout, vm.World.IsWatching);
                    }
                    if (vm.IsCapturedValiantsEnable)
                    {
                        yield return SwitchButtonByAction(vm, RightButton, FieldDetailAction.Prison, vm.World.IsWatching);
                    }
                    break;
                case FieldDetailType.NpcEmpire:
                    yield return SwitchButtonByAction(vm, BottomButton, FieldDetailAction.Attack, vm.World.IsWatching);
                    yield return SwitchButtonByAction(vm, BottomLeftButton, FieldDetailAction.AllianceAttack, vm.World.IsWatching);
                    yield return SwitchButtonByAction(vm, BottomRightButton, FieldDetailAction.Scout, vm.World.IsWatching);
                    yield return SwitchButtonByAction(vm, LeftButton, FieldDetailAction.RankingAttackNpcEmpire, vm.World.IsWatching);
                    break;
                case FieldDetailType.Resource:
                    // A resource shows a Collection button when collectable, and a GoBack button
                    // when the player's own job already holds it. In any other case it shows a
                    // Collection button built non-interactable. All resources also get a Reward
                    // button on the left.
                    if (vm.IsCollectable)
                    {
                        yield return SwitchButtonByAction(vm, BottomButton, FieldDetailAction.Collection, vm.World.IsWatching);
                    }
                    else if (vm.Relationship == UserRelationship.Self)
                    {
                        yield return SwitchButtonByAction(vm, BottomButton, FieldDetailAction.GoBack, vm.World.IsWatching);
                    }
                    else
                    {
                        yield return SwitchButtonByAction(vm, BottomButton, FieldDetailAction.Collection, vm.World.IsWatching, SoundEffectNames.OkSmall, false);
                    }
                    yield return SwitchButtonByAction(vm, LeftButton, FieldDetailAction.Reward, vm.World.IsWatching);
                    break;
                case FieldDetailType.Obstacle:
                    // no button
                    break;
                case FieldDetailType.CrystalCastle:
                    // Normal worlds use the CrystalCastle action and any other world type uses
                    // Colosseum; both close with the CrystalCastle transition.
                    var action = vm.World.WorldType == WorldType.Normal
                        ? FieldDetailAction.CrystalCastle
                        : FieldDetailAction.Colosseum;
                    if (vm.Relationship == UserRelationship.Self ||
                        vm.Relationship == UserRelationship.Allied)
                    {
                        yield return SwitchButtonByAction(vm, BottomRightButton, FieldDetailAction.Reinforcement, vm.World.IsWatching);
                        yield return SwitchButtonByAction(vm, BottomLeftButton, action, vm.World.IsWatching);
                    }
                    else if (vm.CrystalCastle.IsOpeningCrystalCastleDominationEvent)
                    {
                        yield return SwitchButtonByAction(vm, BottomButton, FieldDetailAction.Attack, vm.World.IsWatching);
                        yield return SwitchButtonByAction(vm, BottomRightButton, FieldDetailAction.Scout, vm.World.IsWatching);
                        yield return SwitchButtonByAction(vm, BottomLeftButton, FieldDetailAction.AllianceAttack, vm.World.IsWatching);
                        yield return SwitchButtonByAction(vm, LeftButton, action, vm.World.IsWatching);
                    }
                    else
                    {
                        yield return SwitchButtonByAction(vm, BottomButton, action, vm.World.IsWatching);
                    }
                    break;
                case FieldDetailType.WarTrace:
                    yield return SwitchButtonByAction(vm, BottomButton, FieldDetailAction.Teleport, vm.World.IsWatching);
                    yield return SwitchButtonByAction(vm, BottomRightButton, FieldDetailAction.FieldBossSummon, vm.World.IsWatching);
                    // The war-trace info button appears only when the model allows it; Teleport
                    // and FieldBossSummon are always added.
                    if (vm.ShowWarTraceInfo)
                    {
                        yield return SwitchButtonByAction(vm, LeftButton, FieldDetailAction.WarTrace, vm.World.IsWatching);
                    }
                    break;
                case FieldDetailType.DriftingFieldBossTrace:
                    yield return SwitchButtonByAction(vm, BottomButton, FieldDetailAction.DriftingFieldBossTrace, vm.World.IsWatching);
                    break;
            }
        }

        /// <summary>
        /// Sets up one slot for one action. It sets the sound, sets the label from action.Format(),
        /// and subscribes the click to the action's handler. It then swaps the icon sprite and
        /// applies interactable. The returned subscription is what the caller disposes on the next
        /// rebuild.
        /// </summary>
        private IDisposable SwitchButtonByAction(FieldDetailDialogModel vm,
            CommonButton button, FieldDetailAction action, bool isWatching, SoundEffectNames seName = SoundEffectNames.OkSmall, bool interactable = true)
        {
            IDisposable disposable = null;
            button.Sound = seName;
            var label = action.Format();
            switch (action)
            {
                case FieldDetailAction.Attack:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(AttackIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.GoBack:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(GoBackIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.Reinforcement:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(ReinforcementIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.Scout:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(ScoutIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.Collection:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(CollectionIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.InputPosition:
                    disposable = SetMenuButton(button, label, () =>
                    {
                    }, isWatching);
                    break;
                case FieldDetailAction.AllianceAttack:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(RallyAttackIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.JumpToWorld:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        CloseImmediately(FieldTransition.ProcessJumpingToWorldUsingTeleportItem);
                    }, isWatching);
                    break;
                case FieldDetailAction.Reward:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        ShowRewardListDialogAsync(vm).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.Barrier:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(ShowBarrierDialogIterator(vm, NavigationToken)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.CrystalCastle:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        CloseImmediately(FieldTransition.CrystalCastle);
                    }, isWatching);
                    break;
                case FieldDetailAction.Prison:
                    // The user is read once here, so a later click acts on the user the buttons
                    // were built for.
                    var user = vm.Detail.User;
                    disposable = SetMenuButton(button, label, () =>
                    {
                        this.ShowCapturedValiantsDialogAsync(user, vm.World.Id, user.Id, NavigationToken).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.TeleportRandom:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(RandomTeleportIterator()).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.Colosseum:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        CloseImmediately(FieldTransition.CrystalCastle);
                    }, isWatching);
                    break;
                case FieldDetailAction.Teleport:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(TeleportIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.FieldBossSummon:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(SummonFieldBossIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.WarTrace:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(ShowWarTraceDialogIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.AllianceAttackDetail:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(AllianceAttackDetailIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.DriftingFieldBossTrace:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(ShowFieldDriftingFieldBossTraceDialogIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
                case FieldDetailAction.RankingAttackNpcEmpire:
                    disposable = SetMenuButton(button, label, () =>
                    {
                        TaskHelper.StartCoroutine(ShowRankingAttackNpcEmpireDialogIterator(vm)).FireAndForget();
                    }, isWatching);
                    break;
            }

            // The icon is taken to be the last Image under the button, inactive ones included. For
            // Attack, this looks up the sprite named "ButtonIcon_Attack" in _menuSprites.
            var images = button.GetComponentsInChildren<Image>(true);
            var icon = images.LastOrDefault();
            if (icon != null)
            {
                var targetSpriteName = "ButtonIcon_" + action;
                icon.SetSprite(_menuSprites, targetSpriteName);
            }
            // Passing interactable false keeps the button visible but disabled, as in the resource
            // case where gathering is not possible.
            button.Interactable = interactable;
            return disposable;
        }

        /// <summary>
        /// Opens the boost consumable dialog for the Barrier parameter. The dialog's result is not
        /// used.
        /// </summary>
        private IEnumerator ShowBarrierDialogIterator(FieldDetailDialogModel vm, CancellationToken ct)
        {
            var task = this.GetConsumableDialogManager().ShowBoostAsync(ParameterCode.Barrier, ct, true);
            yield return task;
        }

        /// <summary>
        /// While watching a world, the button is hidden, but its label and click handler are still
        /// set up.
        /// </summary>
        private IDisposable SetMenuButton(CommonButton button, string label, Action onClick, bool isWatching)
        {
            button.gameObject.SetActive(!isWatching);
            button.Label = label;
            return button.Click.Subscribe(_ => onClick());
        }

        /// <summary>
        /// A null collection leaves progress and parameter widgets as they were. Otherwise it
        /// records whether a job exists, then restarts progress tracking.
        /// </summary>
        private void SetCollection(FieldCollectionModel collection)
        {
            if (collection == null) { return; }
            _isCollectionJob = collection.Job != null;
            StartCollectionProgress(collection);
        }

        private void StartCollectionProgress(FieldCollectionModel collection)
        {
            // Stops any previous refresh loop first, so at most one loop updates the widgets. A
            // collection without a job ends here with the old loop already cancelled.
            _cts?.Cancel();

            var job = collection.Job;
            if (job == null)
            {
                return;
            }

            // Shows the gathering user in the header, with a home-world prefix in Colosseum, and
            // sets the thumbnail.
            SetUserName(job.UserOutline, collection.IsColosseum);
            SetUserThumbnail(job.UserOutline);
            _progressGroup.gameObject.SetActive(collection.IsSelf);
            _parameterGroup.SetActive(true);
            _payloadGroup.SetActive(job.Relationship == UserRelationship.Self);

            // The new source follows the navigation token one way, is cancelled when the dialog
            // closes, and receives cancellation from CancelOnDestroy. Any of these ends the loop.
            _cts = this.GetNavigationToken().ToCancellationTokenSourceOneWay();
            Closed.Subscribe(_ => _cts.Cancel());
            CancelOnDestroy.PropagateTo(_cts);
            TaskHelper.StartCoroutine(UpdateResourceIterator(collection, _cts.Token)).FireAndForget();
        }

        /// <summary>
        /// Writes the resource once right away, then once per second until cancelled. When
        /// RemainderTime reaches zero or below, for example 00:00:00 giving 0 ticks, it closes the
        /// dialog.
        /// </summary>
        private IEnumerator UpdateResourceIterator(FieldCollectionModel collection, CancellationToken token)
        {
            UpdateResource(collection);
            while (!token.IsCancellationRequested)
            {
                yield return Task.Delay(1000, token);
                // Cancellation is checked again after the delay so a loop stopped during the wait
                // writes nothing more.
                if (token.IsCancellationRequested)
                {
                    yield break;
                }
                UpdateResource(collection);

                var remainderTime = collection.RemainderTime;
                if (remainderTime.Ticks <= 0L)
                {
                    Close();
                    yield break;
                }
            }
        }

        /// <summary>
        /// Runs the gathering checks in order and stops at the first failure with a warning:
        /// another player's job, then not collectable, then too far, with the maximum distance
        /// shown in the message. Only if all pass does it close with March.
        /// </summary>
        private IEnumerator CollectionIterator(FieldDetailDialogModel vm)
        {
            if (vm.Collection.Job != null)
            {
                yield return Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldDetailDialog.CannotDispatchArmyBecauseItIsAlreadyGatheredByOtherPlayer, NavigationToken);
                yield break;
            }
            if (!vm.IsCollectable)
            {
                yield return Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldDetailDialog.CannotDispatchArmyBecauseItIsAlreadyGathered, NavigationToken);
                yield break;
            }
            if (vm.IsTooFarToMarch)
            {
                var message = string.Format(ScriptLocalization.TermDefinition_FieldDetailDialog.GatheringOutOfReachMaximumMarchDistanceIsFormat , vm.MaxMarchDistance);
                yield return Group.ShowWarningMessageAsync(message, NavigationToken);
                yield break;
            }
            CloseImmediately(FieldTransition.March);
        }

        /// <summary>
        /// Toggles the status line's visibility only when it differs from the wanted state; the
        /// text is left as it is.
        /// </summary>
        private void SetShowStatsText(bool value)
        {
            if (_statusText.gameObject.activeSelf != value)
            {
                _statusText.gameObject.SetActive(value);
            }
        }

        /// <summary>
        /// A null status leaves the existing status text unchanged.
        /// </summary>
        private void SetDominatingStatus(DominatingStatus? value)
        {
            if (value.HasValue)
            {
                _statusText.text = value.Value.Format();
            }
        }

        /// <summary>
        /// With no timer, the progress block is hidden. The info block is re-evaluated from the
        /// detail, but only if the progress block was showing. With a timer, it shows the remaining
        /// time and progress.
        /// </summary>
        private void SetProgressTimer(ProgressTimer value)
        {
            if (value == null)
            {
                if (_progressGroup.activeSelf)
                {
                    SetInfoGroupActive(ViewModel.Detail);
                    _progressGroup.SetActive(false);
                }
                return;
            }
            _progressGroup.SetActive(true);
            _progressText.text = value.RemainderTime.Format();
            _progressSlider.value = value.Progress;
        }

        /// <summary>
        /// Without an alliance outline, the header is left unchanged. Otherwise the alliance name
        /// is shown with the display world prefix and its icon is loaded.
        /// </summary>
        private void SetDominationAlliance(DominationAlliance value)
        {
            if (value.AllianceOutline == null)
            {
                return;
            }

            SetAllianceName(value.AllianceOutline, value.DisplayWorldId);
            SetAllianceIcon(value.AllianceOutline);
        }

        /// <summary>
        /// Skips the write once the loop's token is cancelled. Otherwise it shows the remaining
        /// resource with digit separators and, for the player's own job, the formatted payload.
        /// </summary>
        private void UpdateResource(FieldCollectionModel collection)
        {
            if (_cts.IsCancellationRequested)
            {
                return;
            }
            _parameterText.text = collection.RemainderResource.ToSeparateString();
            if (collection.Job.Relationship == UserRelationship.Self)
            {
                _payloadText.text = collection.Job.Format();
            }
        }

        /// <summary>
        /// Only the thumbnail changes for an empire owner; a null owner changes nothing.
        /// </summary>
        private void SetEmpireOwner(IUser value)
        {
            if (value == null)
            {
                return;
            }
            SetUserThumbnail(value);
        }

        /// <summary>
        /// A null value leaves the parameter block unchanged.
        /// </summary>
        private void SetDisplayValue(ParameterIndexedValue value)
        {
            if (value == null)
            {
                return;
            }
            SetParameter(value);
        }

        /// <summary>
        /// Closes with March only after every attack check in ValidateAttackAsync has passed. A
        /// failed check leaves the dialog open with its warning shown.
        /// </summary>
        private IEnumerator AttackIterator(FieldDetailDialogModel vm)
        {
            var task = ValidateAttackAsync(vm);
            yield return task;
            if (!task.Result)
            {
                yield break;
            }

            CloseImmediately(FieldTransition.March);
        }

        /// <summary>
        /// Runs the warning coroutine as a Task whose result is set only through the setResult
        /// callback.
        /// </summary>
        private Task<bool> ValidateAttackAsync(FieldDetailDialogModel model)
        {
            return TaskHelper.StartCoroutine<bool>(c => ShowAttackWarningDialogIterator(c, model));
        }

        /// <summary>
        /// Checks attack conditions in a fixed order and stops at the first failure. The order is:
        /// crystal castle without an alliance, barrier or no-war, same world in universal war,
        /// protection job, too far, march limit, then a crystal castle attacked from outside the
        /// central area. Only when all pass does it call setResult(true). A target that is both
        /// barriered and too far shows only the barrier warning.
        /// </summary>
        private IEnumerator ShowAttackWarningDialogIterator(Action<bool> setResult, FieldDetailDialogModel model)
        {
            if (model.IsCrystalCastle && !model.PlayerJoinedAlliance)
            {
                yield return Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldDetailDialog.CannotAttackBecauseYouDoNotBelongToAnyAlliance, NavigationToken);
                yield break;
            }
            if (model.IsBarriered || model.IsNoWar)
            {
                yield return Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldDetailDialog.CannotAttackBecauseOfShieldBarrier, NavigationToken);
                yield break;
            }
            if (model.Detail?.IsSameWorldUserInUniversalWar == true)
            {
                yield return Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldDetailDialog.CannotAttackBecauseOfSameWorldUserInUniversalWar, NavigationToken);
                yield break;
            }
            if (model.HasProtectionJob)
            {
                yield return Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldDetailDialog.CannotAttackBecauseItIsProtected, NavigationToken);
                yield break;
            }
            if (model.IsTooFarToMarch)
            {
                var message = string.Format(ScriptLocalization.TermDefinition_FieldDetailDialog.AttackOutOfReachMaximumMarchDistanceIsFormat , model.MaxMarchDistance);
                yield return Group.ShowWarningMessageAsync(message, NavigationToken);
                yield break;
            }
            if (model.IsMarchMax)
            {
                yield return Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldDetailDialog.CannotAttackBecauseMarchCountHasReachedMaximum, NavigationToken);
                yield break;
            }
            if (model.IsCrystalCastle && !model.IsPlayerInCentral)
            {
                yield return Group.ShowWarningMessageAsync(
                    string.Format(ScriptLocalization.TermDefinition_FieldDetailDialog.CannotAttackWisdomOfPowerFromOutsidePermafrostFormat, model.World.GetCrystalCastleName()),
                    NavigationToken);
                yield break;
            }
            setResult(true);
        }

        /// <summary>
        /// If the player already promotes a rally on this cell, the dialog goes straight to
        /// RallyPromotion and skips the alliance and attack checks. Otherwise it needs an alliance
        /// and a passing ValidateAttackAsync before the same transition.
        /// </summary>
        private IEnumerator RallyAttackIterator(FieldDetailDialogModel vm)
        {
            var info = vm.Detail.RallyAttackInfos.Items.FirstOrDefault(x => x.IsPromoters);
            if (info != null)
            {
                CloseImmediately(FieldTransition.RallyPromotion);
                yield break;
            }

            if (!vm.PlayerJoinedAlliance)
            {
                yield return Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldDetailDialog.UnableToPerformRallyAttackBecauseYouDoNotBelongToAnyAlliance, NavigationToken);
                yield break;
            }

            var task = ValidateAttackAsync(vm);
            yield return task;
            if (!task.Result)
            {
                yield break;
            }

            CloseImmediately(FieldTransition.RallyPromotion);
        }

        /// <summary>
        /// Closes with AllianceAttackDetail only when a promoted rally exists. Otherwise it warns
        /// that there is no rally attack.
        /// </summary>
        private IEnumerator AllianceAttackDetailIterator(FieldDetailDialogModel vm)
        {
            var item = vm.Detail.PromotedRallyAttackInfo.Item;
            if (item == null)
            {
                yield return Group.ShowWarningMessageAsync(ScriptLocalization.TermDefinition_FieldDetailDialog.NoRallyAttack);
                yield break;
            }

            CloseImmediately(FieldTransition.AllianceAttackDetail);
        }

        /// <summary>
        /// The only reinforcement check is march distance. A target in reach closes with
        /// Reinforcement.
        /// </summary>
        private IEnumerator ReinforcementIterator(FieldDetailDialogModel vm)
        {
            if (vm.IsTooFarToMarch)
            {
                var message = string.Format(ScriptLocalization.TermDefinition_FieldDetailDialog.ReinforcementOutOfReachMaximumMarchDistanceIsFormat ,vm.MaxMarchDistance);
                yield return Group.ShowWarningMessageAsync(message, NavigationToken);
                yield break;
            }
            CloseImmediately(FieldTransition.Reinforcement);
        }

        /// <summary>
        /// Runs the scout operation and looks at its result type. Only Failure keeps the dialog
        /// open; success, insufficient success, power failure and invalid target types all close
        /// with Scout. A missing result also leaves the dialog open.
        /// </summary>
        private IEnumerator ScoutIterator(FieldDetailDialogModel vm)
        {
            var ct = NavigationToken;
            OperationScoutDialogModel operationScoutDialog = new(vm);
            var task = operationScoutDialog.ExecuteFieldAttackAsync(ct);
            yield return task;
            if (operationScoutDialog.Result.HasValue)
            {
                switch (operationScoutDialog.Result.Value.Type)
                {
                    case ScoutType.Success:
                        CloseImmediately(FieldTransition.Scout);
                        break;
                    case ScoutType.Failure:
                        break;
                    case ScoutType.InsufficientSuccess:
                    case ScoutType.PowerFailure:
                        CloseImmediately(FieldTransition.Scout);
                        break;
                    case ScoutType.InvalidTargetUser:
                    case ScoutType.InvalidTargetType:
                        CloseImmediately(FieldTransition.Scout);
                        break;
                }
            }
        }

        /// <summary>
        /// Works only for details that are field jobs. If a job collection exists, it first shows
        /// the job-cancel dialog, then closes whatever that dialog returned.
        /// </summary>
        private IEnumerator GoBackIterator(FieldDetailDialogModel vm)
        {
            var detail = vm.Detail as IFieldJob;
            if (detail == null)
            {
                yield break;
            }
            if (detail.JobCollection != null)
            {
                yield return this.GetConsumableDialogManager().ShowJobCancelAsync(detail.JobCollection, default);
            }
            Close();
        }

        /// <summary>
        /// Empire cells hide the name row. Resource, promotion, war-trace and drifting-boss cells
        /// show their formatted detail, and crystal castles show the world's castle name. Unlisted
        /// types leave the row's visibility as is with empty text, and a crystal castle with no
        /// model returns before any text is written.
        /// </summary>
        private void SetFieldName(FieldDetail detail)
        {
            if (detail == null)
            {
                _nameText.text = string.Empty;
                _nameGroup.gameObject.SetActive(false);
                return;
            }

            var name = string.Empty;
            switch (detail.Discriminator)
            {
                case FieldDetailType.Empire:
                    _nameGroup.gameObject.SetActive(false);
                    break;
                case FieldDetailType.Resource:
                case FieldDetailType.Promotion:
                case FieldDetailType.WarTrace:
                case FieldDetailType.DriftingFieldBossTrace:
                    _nameGroup.gameObject.SetActive(true);
                    name = detail.Format();
                    break;
                case FieldDetailType.CrystalCastle:
                    if (ViewModel == null) { return; }
                    _nameGroup.gameObject.SetActive(true);
                    name = ViewModel.World.GetCrystalCastleName();
                    break;
            }
            _nameText.text = name;
        }

        /// <summary>
        /// In Colosseum worlds, the display name gets the user's home world name added through
        /// AddHomeWorldName; elsewhere it is used as is.
        /// </summary>
        private void SetUserName(IUser user, bool isColosseum)
        {
            var displayName = isColosseum ?
                user.HomeWorldId.AddHomeWorldName(user.GetDisplayName()) :
                user.GetDisplayName();
            SetHeaderNameText(displayName);
        }

        /// <summary>
        /// A display world id adds that world's name to the alliance name; a null id, as for
        /// drifting boss MVPs, shows the plain name.
        /// </summary>
        private void SetAllianceName(AllianceOutline outline, int? displayWorldId)
        {
            var displayName = displayWorldId.HasValue ?
                displayWorldId.Value.AddHomeWorldName(outline.GetDisplayName()) :
                outline.GetDisplayName();
            SetHeaderNameText(displayName);
        }

        /// <summary>
        /// The header shows only a non-empty name outside recording mode. Otherwise the whole
        /// header row is hidden.
        /// </summary>
        private void SetHeaderNameText(string name)
        {
            var isActiveTransition =
                !string.IsNullOrEmpty(name) &&
                this.GetDataBagValue<RecordingSetting>().IsRecordingMode == false;

            if (isActiveTransition)
            {
                _headerNameGroup.SetActive(true);
                _headerNameText.text = name;
            }
            else
            {
                _headerNameGroup.SetActive(false);
            }
        }

        private void SetUserThumbnail(IUser user)
        {
            _userContent.gameObject.SetActive(true);
            _userContent.DataContext = new Views.User.UserThumbnailContentModel(user, true, ProfileDialogModel.MenuMode.VisibleAllianceButton);
        }

        /// <summary>
        /// Loads the alliance symbol by icon id with CancelOnDestroy, so the load stops if the
        /// dialog is destroyed.
        /// </summary>
        private void SetAllianceIcon(AllianceOutline outline)
        {
            _allianceIconButton.gameObject.SetActive(true);
            _allianceIconImage.SetAllianceSymbolAsync(this.GetAssetManager(), outline.IconImageId, CancelOnDestroy);
        }

        /// <summary>
        /// Always shows the parameter block and starts loading the icon for the parameter code.
        /// </summary>
        private void SetParameter(ParameterIndexedValue p)
        {
            _parameterGroup.SetActive(true);
            _parameterIconImage.SetParameterCodeIconAsync(this.GetAssetManager(), p.Code).FireAndForget();
            // Collection以外は変化しないのでバインドしない
            if (!_isCollectionJob)
            {
                _parameterText.text = p.Value.ToSeparateString();
            }
        }

        /// <summary>
        /// Teleports toward a war trace. Teleport is blocked while the trace still has time left,
        /// unless the player is the victor. For example, with another victor and five minutes left,
        /// it warns with that victor's name; with no time left, anyone may teleport. After the
        /// teleport dialog it sets a transition only if this dialog is still open.
        /// </summary>
        private IEnumerator TeleportIterator(FieldDetailDialogModel data)
        {
            var warTrace = data.Detail as FieldDetailWarTrace;
            if (warTrace == null)
            {
                yield break;
            }
            if (warTrace.Victor == null || warTrace.Victor.Id != data.Player.Id)
            {
                if (warTrace.RemainderTime > TimeSpan.Zero)
                {
                    if (warTrace.Victor != null)
                    {
                        yield return Group.ShowWarningMessageAsync(
                            string.Format(ScriptLocalization.TermDefinition_FieldDetailDialog.CannotTeleportBecauseOfWarTraceOccupancyFormat,
                                warTrace.Victor.GetDisplayName()));
                    }
                    else
                    {
                        yield return Group.ShowWarningMessageAsync(
                            ScriptLocalization.TermDefinition_FieldDetailDialog.CannotTeleportBecauseOfWarTraceOccupancyWithoutUser);
                    }
                    yield break;
                }
            }
            var task = data.TeleportAsync(Group, this.GetConsumableDialogManager(), NavigationToken);
            yield return task;
            if (!IsClosed)
            {
                // With no teleporter result, the transition stays None and the dialog remains
                // open. An RTS field item maps to StartSoloRts, and any other teleporter maps to
                // WorldTeleported while watching, or RandomTeleport otherwise.
                Result = FieldTransition.None;
                if (task.Result.HasValue)
                {
                    switch (task.Result)
                    {
                        case ConsumableCode.TeleporterType.RtsFieldItem:
                            Result = FieldTransition.StartSoloRts;
                            break;
                        default:
                            Result = ViewModel.World.IsWatching
                                ? FieldTransition.WorldTeleported
                                : FieldTransition.RandomTeleport;
                            break;
                    }
                }
                
                // The dialog closes, carrying the Result set above, only when a teleporter was
                // actually used.
                if (task.IsCompleted && task.Result != null)
                {
                    Close();
                }
            }
        }

        /// <summary>
        /// Shows only a warning naming the formatted detail. No summon is started from here.
        /// </summary>
        private IEnumerator SummonFieldBossIterator(FieldDetailDialogModel data)
        {
            if (data.Detail == null) { yield break; }
            yield return Group.ShowWarningMessageAsync(
                string.Format(ScriptLocalization.TermDefinition_FieldDetailDialog.CannotSummonFieldBossBecauseOfExistWarTraceFormat, data.Detail.Format()));
        }

        /// <summary>
        /// Fetches the war-trace info, then opens the war-trace dialog with the loser, both result
        /// percentages and whether the world is Colosseum. Non-war-trace details do nothing.
        /// </summary>
        private IEnumerator ShowWarTraceDialogIterator(FieldDetailDialogModel vm)
        {
            var warTrace = vm.Detail as FieldDetailWarTrace;
            if (warTrace == null) { yield break; }
            var responseTask = vm.GetWarTraceInfoAsync();
            yield return responseTask;
            var response = responseTask.Result;
            var model = new FieldWarTraceDialogModel(warTrace, response.Loser, response.VictorWarResultPercentage, response.LoserWarResultPercentage, vm.World.WorldType == WorldType.Colosseum);
            yield return Group.ShowDialogAsync(model, NavigationToken);
        }

        /// <summary>
        /// Opens the drifting boss trace dialog from the view model's Model and the detail; other
        /// detail types do nothing.
        /// </summary>
        private IEnumerator ShowFieldDriftingFieldBossTraceDialogIterator(FieldDetailDialogModel vm)
        {
            var warTrace = vm.Detail as FieldDetailDriftingFieldBossTrace;
            if (warTrace == null) { yield break; }
            var model = new FieldDriftingFieldBossTraceDialogModel(vm.Model, warTrace);
            yield return Group.ShowDialogAsync(model, NavigationToken);
        }

        /// <summary>
        /// Navigates to the crystal castle leader's alliance, or to the drifting boss MVP alliance.
        /// Any other detail type, or a missing leader or MVP, does nothing.
        /// </summary>
        private IEnumerator ShowAllianceProfileIterator(FieldDetailDialogModel value)
        {
            if (value.Detail.Discriminator == FieldDetailType.CrystalCastle)
            {
                if (value.CrystalCastle.Leader != null)
                {
                    yield return this.NavigateAllianceProfileAsync(AllianceGroupSetting.ToAllianceProfile(value.CrystalCastle.Leader));
                }
            }
            else if (value.Detail.Discriminator == FieldDetailType.DriftingFieldBossTrace)
            {
                var detail = (FieldDetailDriftingFieldBossTrace)value.Detail;
                if (detail.MvpAlliance != null)
                {
                    yield return this.NavigateAllianceProfileAsync(AllianceGroupSetting.ToAllianceProfile((int?)detail.MvpAlliance.Id));
                }
            }
        }

        /// <summary>
        /// Requests today's weekly battle-score rankings (DaysAgo 0). It then wraps them in an
        /// alternative ranking dialog keyed by this NPC empire's id. The title comes from the
        /// weekly defeat-count display type.
        /// </summary>
        private IEnumerator ShowRankingAttackNpcEmpireDialogIterator(FieldDetailDialogModel vm)
        {
            var param = new AttackNpcEmpireRankingsParam()
            {
                DaysAgo = 0,
                RankingDisplayType = RankingDisplayType.WeeklyBattleScore,
            };
            var responseTask = this.GetAllAttackNpcEmpireRankingsTask(new GetAttackNpcEmpireRankingsRequest(param), this.GetNavigationToken());
            yield return responseTask;
            IRanking ranking = responseTask.Result.PeriodLog;
            Debug.Assert(ranking != null);
            var rankUsers = ranking.Items;
            var npcEmpireId = vm.Detail.Id;
            var title = ranking.GetTitle(RankingDisplayType.WeeklyDefeatCount);
            var model = new AlternativeRankingDialogModel(
                new RankingDialogModel(rankUsers, RankingDisplayType.WeeklyBattleScore, RankingUserType.WeeklyHonorableKill, ranking),
                title,
                RankingDialogTypeUtility.AdjustWarTrace,
                RankingDialogTypeUtility.DefeatNpcEmpire,
                npcEmpireId);
            yield return Group.ShowRankingDialogAsync(model, NavigationToken);
        }

        /// <summary>
        /// A resource cell shows what its gathering can give, read from its master; other cells
        /// show nothing.
        /// </summary>
        private Task ShowRewardListDialogAsync(FieldDetailDialogModel vm)
        {
            var resource = vm.Detail as FieldDetailResource;
            // Returns a completed task so the fire-and-forget caller needs no special case for
            // non-resource cells.
            if (resource == null) { return Task.CompletedTask; }
            return Group.ShowDialogAsync(new FieldBossResourceRewardDialogModel(resource.FieldResourceMaster), NavigationToken);
        }
    }
}
