/*
 * Shows a dialog for one field cell: the cell's name, its formatted position and four menu buttons
 * (teleport, summon field boss, bookmark, post position). When a data context arrives, the dialog
 * wires the buttons to that model and fills the text fields. Later property changes refresh only
 * the name, the position and the post button's visibility. Teleport and summon run as coroutines
 * that wait on the model's async call, then set the dialog's FieldTransition result and close it
 * if it is still open and the call succeeded.
 */
using GeneratedCommon.Rts;
using GeneratedCommon.Tasks;
using Belsavio.Field;
using Belsavio.ResourceModel;
using WelneLio;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using Belsavio;
using Belsavio.Controls;
using Belsavio.DataModels;
using static Belsavio.DataModels.ConsumableCode;
using Belsavio.Dialog;
using Belsavio.Models.Field;
using Belsavio.Models.FieldObjectSelection;

namespace Belsavio.Pages.Field
{
    [DataContextType(typeof(FieldCellDialogModel))]
    public class FieldCellDialog : ResultDialogBase<FieldTransition?>, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IBookmarkNavigatorUser, IConsumableDialogUser, IDialogUser, IFieldPositionNavigatableDialogUser, global::IGoldConsumptionDialogUser
    {
        /// <summary>
        /// Runs once from StartInternal after the base start; it subscribes to context and property
        /// changes, then applies any context that was already set before start.
        /// </summary>
        private void OnStart()
        {
            this.DataContextChanged.Subscribe(dc =>
            {
                // A null context is ignored, since SetBindingThis and SetMaster dereference the
                // model.
                if (ViewModel == null)
                {
                    return;
                }
                SetBindingThis(ViewModel);
                SetMaster(ViewModel?.Master);
                SetPosition(ViewModel?.Position ?? default);
                SetPlayerJoinedAlliance(ViewModel?.PlayerJoinedAlliance ?? default);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                // Only Master, Position and PlayerJoinedAlliance change what is shown here; the
                // other listed properties are read when binding or inside the button actions.
                switch (value.EventArgs.PropertyName)
                {
                    case nameof(FieldCellDialogModel.World):
                        break;
                    case nameof(FieldCellDialogModel.Master):
                        SetMaster(ViewModel?.Master);
                        break;
                    case nameof(FieldCellDialogModel.Position):
                        SetPosition(ViewModel?.Position ?? default);
                        break;
                    case nameof(FieldCellDialogModel.CanTeleport):
                        break;
                    case nameof(FieldCellDialogModel.HasJobCollection):
                        break;
                    case nameof(FieldCellDialogModel.RequiredTeleportItem):
                        break;
                    case nameof(FieldCellDialogModel.HasBeginnersTeleporter):
                        break;
                    case nameof(FieldCellDialogModel.RequiredSummonableAreaType):
                        break;
                    case nameof(FieldCellDialogModel.PlayerJoinedAlliance):
                        SetPlayerJoinedAlliance(ViewModel?.PlayerJoinedAlliance ?? default);
                        break;
                    case nameof(FieldCellDialogModel.IsAdjacentToPlayer):
                        break;
                    case nameof(FieldCellDialogModel.VisibleTeleportButton):
                        break;
                    default:
                        break;
                }
            });

            // Covers a context assigned before OnStart ran, when DataContextChanged will not fire
            // for it again.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetMaster(ViewModel?.Master);
                SetPosition(ViewModel?.Position ?? default);
                SetPlayerJoinedAlliance(ViewModel?.PlayerJoinedAlliance ?? default);
            }
        }

        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private GameObject _positionGroup;
        [SerializeField]
        private Text _positionText;
        [SerializeField]
        private List<CommonButton> _menuButtons;

        /// <summary>
        /// _menuButtons must hold at least four entries in this order: teleport, summon, bookmark,
        /// post.
        /// </summary>
        private CommonButton TeleportButton => _menuButtons[0];
        private CommonButton SummonButton => _menuButtons[1];
        private CommonButton BookmarkButton => _menuButtons[2];
        private CommonButton PostButton => _menuButtons[3];

        public override bool HasFadeIn => false;

        /// <summary>
        /// The cast throws if DataContext is some other type; a null context gives null.
        /// </summary>
        public new FieldCellDialogModel ViewModel => (FieldCellDialogModel)DataContext;

        Type IDataContextType.DataContextType => typeof(FieldCellDialogModel);

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();
        }

        protected override void OnInitialized(CancellationToken ct)
        {
            TeleportButton.Label = ScriptLocalization.TermDefinition_FieldCellDialog.Teleport;
            SummonButton.Label = ScriptLocalization.TermDefinition_FieldCellDialog.SummonFieldBoss;

            // The position row is hidden while the RecordingSetting data-bag value reports
            // recording mode.
            _positionGroup.SetActive(this.GetDataBagValue<RecordingSetting>().IsRecordingMode == false);
        }

        private void SetBindingThis(FieldCellDialogModel value)
        {
            TeleportButton.gameObject.SetActive(value.VisibleTeleportButton);
            // Starts each binding at None, so closing the dialog without a successful action
            // reports no transition.
            Result = FieldTransition.None;

            // Each handler captures value, the model passed in, rather than reading ViewModel when
            // clicked; subscriptions go into DataContextDisposables instead of fields.
            DataContextDisposables.Add(
                BookmarkButton.Click.Subscribe(_ =>
                {
                    // Bookmark and post open other dialogs without awaiting them, and this dialog
                    // stays open.
                    this.ShowBookmarkEditDialogAsync(value.Master.Name, value.World.Id, value.Position, NavigationToken).FireAndForget();
                }));

            DataContextDisposables.Add(
                PostButton.Click.Subscribe(_ =>
                {
                    this.ShowFieldPositionSendDialogAsync(value.Master.Name, new GlobalPosition(value.World.Id, value.Position), NavigationToken).FireAndForget();
                }));

            DataContextDisposables.Add(
                SummonButton.Click.Subscribe(() =>
                {
                    // Summon and teleport run as coroutines through TaskHelper so their result
                    // handling can close this dialog.
                    TaskHelper.StartCoroutine(SummonFieldBossIterator(value), null).FireAndForget();
                }));

            DataContextDisposables.Add(
                TeleportButton.Click.Subscribe(_ =>
                {
                    TaskHelper.StartCoroutine(TeleportIterator(value), null).FireAndForget();
                }));
        }

        private void SetMaster(CellMaster value)
        {
            _nameText.text = value.Name;
        }

        private void SetPosition(PositionIndex value)
        {
            _positionText.text = value.Format();
        }

        private void SetPlayerJoinedAlliance(bool value)
        {
            PostButton.gameObject.SetActive(value);
        }

        private IEnumerator TeleportIterator(FieldCellDialogModel data)
        {
            // The model performs the teleport, using this dialog's Group and consumable dialog
            // manager, and yields the teleporter type used or null.
            var t = data.TeleportAsync(Group, this.GetConsumableDialogManager(), NavigationToken);

            yield return t;

            // If the dialog was closed while waiting, Result is left as it was.
            if (!IsClosed)
            {
                Result = FieldTransition.None;
                // A null teleporter keeps None; RtsFieldItem gives StartSoloRts; otherwise a
                // watched world gives WorldTeleported, and any other case gives RandomTeleport.
                if (t.Result != null)
                {
                    if (t.Result == TeleporterType.RtsFieldItem)
                    {
                        Result = FieldTransition.StartSoloRts;
                    }
                    else if (data.World.IsWatching)
                    {
                        Result = FieldTransition.WorldTeleported;
                    }
                    else
                    {
                        Result = FieldTransition.RandomTeleport;
                    }
                }

                // The dialog closes only when the task has completed with a teleporter; a null
                // result leaves it open with Result None.
                if (t.IsCompleted && t.Result != null)
                {
                    Close();
                }
            }
        }

        private IEnumerator SummonFieldBossIterator(FieldCellDialogModel data)
        {
            var t = data.SummonFieldBossAsync(Group, this.GetConsumableDialogManager(), NavigationToken);

            yield return t;

            // Summoning never changes Result, so a successful summon closes the dialog with the
            // None set at binding; a false result keeps it open.
            if (!IsClosed && t.IsCompleted && t.Result)
            {
                Close();
            }
        }
    }
}
