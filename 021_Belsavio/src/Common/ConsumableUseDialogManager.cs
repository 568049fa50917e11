/*
 * Opens the item-use dialogs of the game: each public method picks the consumables that fit one
 * purpose (resources, hero experience, energy, boosts, teleports, speed-ups, job cancels and
 * more), wraps them in a dialog model and shows it on the current page's dialog group. Most paths
 * end in ShowDialogAsync, which turns the dialog's result into a bool, while multi-step flows run
 * as coroutines through TaskHelper.StartCoroutine and chain several dialogs and server calls. The
 * one piece of mutable state is _dialogCts, the token source of the dialog last opened; opening a
 * new dialog cancels it, so normally only one of these dialogs is open at a time. Methods that
 * need items in the inventory return a completed false task without showing anything when the
 * filter finds none.
 */
#nullable enable

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GraphTool;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Pages;
using Belsavio.Pages.Consumable;
using Belsavio.Views.Hero;
using WelneLio.Inventories;
using TaskNavigation.Navigatables.Dialogs;
using GeneratedCommon.Tasks;
using GeneratedCommon;
using WelneLio;

#nullable disable

namespace Belsavio.Common
{
    public partial class ConsumableUseDialogManager
    {
        #region Fields

        /// <summary>
        /// Used for the current page's dialog group, for world and passport loading, for page
        /// navigation and for the consumable calculator.
        /// </summary>
        private readonly MainScene _main;
        private readonly MasterRepository _masters;
        /// <summary>
        /// Passed to every ConsumableUseModel built here and read directly for the player name, the
        /// VIP state and the passport state.
        /// </summary>
        private readonly ConsumableInventoryModel _consumable;
        /// <summary>
        /// Supplies the boost holders and the job repository that transmigration checks use, and
        /// carries out job cancels.
        /// </summary>
        private readonly JobModel _jobs;
        private readonly PortableAccountModel _portableAccount;
        /// <summary>
        /// Observed hero item handed to the info panels for experience, friendship, life and march
        /// energy.
        /// </summary>
        private readonly INotifyItemChangedItem<Valiant> _hero;
        private readonly INotifyItemChangedItem<User> _player;
        private readonly ICurrentRepository _currentRepository;
        private readonly HelpModel _help;
        /// <summary>
        /// Token source of the dialog this manager opened most recently; GetDialogCancellationToken
        /// cancels it and replaces it whenever a dialog is opened with closeIfDuplicated left true.
        /// </summary>
        private CancellationTokenSource? _dialogCts;

        #endregion

        #region Methods

        /// <summary>
        /// Only stores its dependencies; no dialog is opened and no model is built until a Show
        /// method is called.
        /// </summary>
        public ConsumableUseDialogManager(
            MainScene mainScene,
            MasterRepository masters,
            ConsumableInventoryModel consumable,
            JobModel jobs,
            PortableAccountModel portableAccount,
            INotifyItemChangedItem<Valiant> hero,
            INotifyItemChangedItem<User> player,
            ICurrentRepository currentRepository,
            HelpModel help)
        {
            _main = mainScene;
            _masters = masters;
            _consumable = consumable;
            _jobs = jobs;
            _portableAccount = portableAccount;
            _hero = hero;
            _player = player;
            _currentRepository = currentRepository;
            _help = help;
        }

        /// <summary>
        /// Lists the acquisition items for one resource type; the task completes when the dialog
        /// closes, and its result is not exposed because the return type is a plain Task.
        /// </summary>
        public Task ShowResourceAsync(ResourceType type)
        {
            // A fresh use model per call, so no item state carries over from an earlier dialog.
            var useModel = new ConsumableUseModel(_consumable);
            var model = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredItems(ConsumableCode.Acquisition(type), matchesOptionalId: false),
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.GainResource,
                options: null,
                isVipOnly: false,
                additionalInfo: null,
                showUnUsableReasons: false);
            return ShowDialogAsync(model);
        }

        public Task ShowResourceAsync(RequirementResource requirement)
        {
            // Unlike the overload above, the use model knows the required amount, and
            // CreateDialogModel later passes model.RequirementResource on to the resource quantity
            // dialog.
            var useModel = ConsumableUseModel.CreateForResource(_consumable, requirement);
            var model = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredItems(ConsumableCode.Acquisition(requirement.Code.ResourceType), matchesOptionalId: false),
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.GainResource,
                options: null,
                isVipOnly: false,
                additionalInfo: null,
                showUnUsableReasons: false);
            return ShowDialogAsync(model);
        }

        /// <summary>
        /// Completes with true only if the player used an item; ItemUseOption.Valiant ties each use
        /// to this hero.
        /// </summary>
        public Task<bool> ShowValiantExpAsync(int valiantId)
        {
            // Here GetFilteredItems gets no matchesOptionalId argument, so its default applies,
            // unlike the resource dialogs, which pass false.
            var p = ParameterCode.Exp;
            var useModel = new ConsumableUseModel(_consumable);
            var model = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredItems(ConsumableCode.Acquisition(p)),
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.GainHeroExperiencePoint,
                ItemUseOption.Valiant(valiantId),
                isVipOnly: false,
                additionalInfo: new ConsumableUseInfoExpContentModel(_hero),
                showUnUsableReasons: false);
            return ShowDialogAsync(model);
        }

        /// <summary>
        /// Same pattern as ShowValiantExpAsync, with friendship point items and a friendship info
        /// panel.
        /// </summary>
        public Task<bool> ShowValiantFriendshipPointAsync(int valiantId)
        {
            var p = ParameterCode.FriendshipPoint;
            var useModel = new ConsumableUseModel(_consumable);
            var model = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredItems(ConsumableCode.Acquisition(p)),
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.GainHeroFriendshipPoint,
                ItemUseOption.Valiant(valiantId),
                isVipOnly: false,
                additionalInfo: new ConsumableUseInfoFriendshipPointContentModel(_hero),
                showUnUsableReasons: false);
            return ShowDialogAsync(model);
        }

        /// <summary>
        /// The info panel gets the master data and the current VIP point value of the repository so
        /// that it can show rank progress.
        /// </summary>
        public Task<bool> ShowVipPointAsync(CancellationToken ct)
        {
            var useModel = new ConsumableUseModel(_consumable);
            var additionalInfo = new ConsumableUseInfoVipPointContentModel(_masters, _currentRepository.VipPoint);
            var model = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredItems(ConsumableCode.Acquisition(ParameterCode.VipPoint)),
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.GainVipPoint,
                options: null,
                isVipOnly: false,
                additionalInfo,
                showUnUsableReasons: false);
            return ShowDialogAsync(model, ct);
        }

        /// <summary>
        /// Wraps the iterator below in a Task&lt;bool&gt;; the coroutine reports its outcome
        /// through the setResult callback.
        /// </summary>
        public Task<bool> ShowValiantEnergyAsync(int valiantId, int requiredEnergy, bool isAutoUse, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<bool>(c => ShowValiantEnergyIterator(c, valiantId, requiredEnergy, isAutoUse, ct));
        }

        /// <summary>
        /// With isAutoUse set, tries to cover the need without any dialog first; the dialog opens
        /// only when auto use used nothing.
        /// </summary>
        public IEnumerator ShowValiantEnergyIterator(Action<bool> setResult, int valiantId, int requiredEnergy, bool isAutoUse, CancellationToken ct)
        {
            var p = ParameterCode.Energy;
            // CreateForEnergy gives the model the required amount, which CreateDialogModel reads
            // back as model.RequiredEnergy.
            var useModel = ConsumableUseModel.CreateForEnergy(_consumable, requiredEnergy);
            // The march info panel reads the required energy through a lambda over the captured
            // parameter.
            var marchInfoModel = new HeroMarchInfoModel(_hero, _player.Item, () => requiredEnergy);
            var option = ItemUseOption.Valiant(valiantId);
            if (isAutoUse)
            {
                var tAuto = TaskHelper.StartCoroutine<bool>(c => AutoUseEnergyIterator(c, option, useModel, ConsumableCode.Acquisition(p), ct));
                yield return tAuto;
                // tAuto.Result is true once at least one item was used, so any successful auto use
                // ends the flow with true, and the dialog is never shown in that case.
                if (tAuto.Result)
                {
                    setResult(true);
                    yield break;
                }
            }

            var dm = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredItems(ConsumableCode.Acquisition(p)),
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.RecoverEnergy,
                option,
                isVipOnly: false,
                additionalInfo: marchInfoModel,
                showUnUsableReasons: false);
            // Opened with explicit creation options; ShowDialogAsync only reads their Parent,
            // which is null here.
            var tDialog = ShowDialogAsync(dm, ct, new DialogCreationOptions(null, false, true));
            yield return tDialog;
            setResult(tDialog.Result);
        }

        /// <summary>
        /// Repeats one step until it cannot go on: pick the first item in stock that the player may
        /// use, use as many as the hero can take, then look again. Example: with items A (quantity
        /// 3, hero can take 2) and B in stock, A is used twice, then the next pass picks A or B
        /// again according to the new quantities, until nothing is left or the usable count of the
        /// picked item is 0.
        /// </summary>
        public IEnumerator AutoUseEnergyIterator(Action<bool> setResult, ItemUseOption option, ConsumableUseModel useModel, ConsumableCode consumableCode, CancellationToken ct)
        {
            var isUsed = false;
            while (true)
            {
                // Read again on every pass, because using an item can change the VIP state.
                var hasActivatingVip = _consumable.HasActivatingVip;
                var consumable = useModel.GetFilteredItems(consumableCode)
                    .Where(x => 0L < x.Quantity && (!x.Item.ConsumableMaster.IsVipOnly || hasActivatingVip))
                    .FirstOrDefault();
                if (consumable == null)
                {
                    // isUsed tells the caller whether any earlier pass used something; it is false
                    // when the very first pass finds nothing.
                    setResult(isUsed);
                    yield break;
                }

                var valiant = useModel.CurrentValiant;
                // The count comes from the current hero of the use model; 0 ends the loop so the
                // same item is not picked forever.
                var usableCount = valiant.GetActualUsableCount(consumable.Item);
                if (usableCount == 0L)
                {
                    setResult(isUsed);
                    yield break;
                }

                var args = new ConsumableUseArgs(consumable.ConsumableModel, ItemUseType.None);
                // The loop waits for the use to finish before it filters again, so the next pass
                // sees the new quantities.
                yield return useModel.UseAsync(args, option, (int)usableCount);
                isUsed = true;
            }
        }

        /// <summary>
        /// Recovery items for a hero's life; unlike the experience and energy dialogs, this one
        /// passes isVipOnly as true.
        /// </summary>
        public Task<bool> ShowValiantLifeAsync(int valiantId, CancellationToken ct = default)
        {
            var p = ParameterCode.Life;
            var useModel = new ConsumableUseModel(_consumable);
            var model = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredItems(ConsumableCode.Acquisition(p)),
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.RecoverLife,
                ItemUseOption.Valiant(valiantId),
                isVipOnly: true,
                additionalInfo: new ConsumableUseInfoLifeContentModel(_hero),
                showUnUsableReasons: false);
            return ShowDialogAsync(model, ct);
        }

        /// <summary>
        /// Unlike the acquisition dialogs, the list is filtered once here, and only items in the
        /// inventory count.
        /// </summary>
        public Task<bool> ShowUserRenameAsync()
        {
            var playerName = _consumable.PlayerName;
            var model = new ConsumableUseModel(_consumable);
            // The second argument is matchesOptionalId; with the Inventory extract type only owned
            // items are listed.
            var items = model.GetFilteredItems(ConsumableCode.UserRenaming(), true, ConsumableExtractType.Inventory);
            if (!items.Any())
            {
                return Task.FromResult(false);
            }

            // The rename option carries the player name read above, and the dialog shows it as the
            // starting name.
            var vm = new ConsumableUseRenameItemDialogModel(model, items, ItemUseOption.UserRename(playerName), playerName);
            return ShowDialogAsync(vm);
        }

        /// <summary>
        /// Opens a single-item dialog for resetting the skills of one hero, or returns false at
        /// once when no reset item is owned.
        /// </summary>
        public Task<bool> ShowValiantSkillResetAsync(int valiantId)
        {
            var model = new ConsumableUseModel(_consumable);
            var items = model.GetFilteredItems(ConsumableCode.ValiantSkillReset(), true, ConsumableExtractType.Inventory);
            if (!items.Any())
            {
                return Task.FromResult(false);
            }

            var vm = new ConsumableUseSingleItemDialogModel(model, items, ItemUseOption.Valiant(valiantId));
            return ShowDialogAsync(vm);
        }

        /// <summary>
        /// Shows boost items for one parameter; closeIfDuplicated false keeps a dialog that is
        /// already open, and targetConsumableTypes narrows both the holder lookup and the item
        /// list.
        /// </summary>
        public Task ShowBoostAsync(ParameterCode code, CancellationToken ct, bool closeIfDuplicated = true, ConsumableType[]? targetConsumableTypes = null)
        {
            var holder = _jobs.Repository.GetBoostHolder(code, targetConsumableTypes);
            // Example: for ActivateVip, isResettable is false, so the boost info panel is always
            // built and isVipOnly is false; for any other code with no active boost, holder.Item
            // is null, the panel is left out and isVipOnly is true.
            var isResettable = code != ParameterCode.ActivateVip;
            var additionalInfo = holder.Item != null || !isResettable ? new Job.ConsumableUseInfoBoostContentModel(holder, code) : null;
            var useModel = new ConsumableUseModel(_consumable);
            var model = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredBoostItems(code, targetConsumableTypes),
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.UseBoostItem,
                options: null,
                isVipOnly: isResettable,
                additionalInfo,
                showUnUsableReasons: false);
            return ShowDialogAsync(model, ct, closeIfDuplicated: closeIfDuplicated);
        }

        /// <summary>
        /// Teleport to a given world and position; items are limited to those of the requested
        /// teleporter type that are in the inventory.
        /// </summary>
        public Task<bool> ShowTeleportAsync(int worldId, Position destination, ConsumableCode.TeleporterType type, CancellationToken ct)
        {
            var model = new ConsumableUseModel(_consumable);
            var items = model.GetFilteredItems(ConsumableCode.Teleporter(type), true, ConsumableExtractType.Inventory);
            if (!items.Any())
            {
                return Task.FromResult(false);
            }

            var vm = new ConsumableUseSingleItemDialogModel(model, items, ItemUseOption.Positional(worldId, destination));
            return ShowDialogAsync(vm, ct);
        }

        /// <summary>
        /// The random teleport needs no target, so the option is ItemUseOption.None().
        /// </summary>
        public Task<bool> ShowRandomTeleportAsync(CancellationToken ct)
        {
            var model = new ConsumableUseModel(_consumable);
            var items = model.GetFilteredItems(ConsumableCode.Teleporter(ConsumableCode.TeleporterType.Random), true, ConsumableExtractType.Inventory);
            if (!items.Any())
            {
                return Task.FromResult(false);
            }

            var vm = new ConsumableUseSingleItemDialogModel(model, items, ItemUseOption.None());
            return ShowDialogAsync(vm, ct);
        }

        /// <summary>
        /// Only checks that a transmigration teleporter is owned; the coroutine then runs passport
        /// loading, confirmation and validation before any item is used.
        /// </summary>
        public Task<bool> ShowTransmigrateTeleportAsync(CancellationToken ct)
        {
            var model = new ConsumableUseModel(_consumable);
            var items = model.GetFilteredItems(ConsumableCode.Teleporter(ConsumableCode.TeleporterType.Transmigrate), true, ConsumableExtractType.Inventory);
            if (!items.Any())
            {
                return Task.FromResult(false);
            }

            var consumable = items.First();
            return TaskHelper.StartCoroutine<bool>(c => ShowTransmigrateTeleportIterator(c, consumable, ct));
        }

        /// <summary>
        /// Steps in order: make sure the passport account is active, load the world, confirm,
        /// validate on the server, confirm an overwrite if needed, then open the calculator. Any
        /// refusal or help press ends with false.
        /// </summary>
        private IEnumerator ShowTransmigrateTeleportIterator(Action<bool> setResult, ConsumableContentModelBase consumable, CancellationToken ct)
        {
            // The passport is loaded through FriendPaging only when it is not active yet; a cancel
            // during that load ends with false rather than an exception.
            if (!_consumable.HasActivatedPassPortAccount)
            {
                var tPaging = _main.FriendPaging(() => _portableAccount.LoadActivatePassportAsync(ct));
                yield return tPaging;
                if (ct.IsCancellationRequested)
                {
                    setResult(false);
                    yield break;
                }
            }

            var validateResult = new TransmigrateConfirmDialogModel.ValidateResult();
            var transmigratingMessage = ScriptLocalization.TermDefinition_ConsumableUseDialogManager.ThereIsExistingTransmigratingInformationContinuingWillOverwriteTheExistingInformationTransferItem;
            // The loaded world is passed into the confirmation model, so the load must finish
            // before the model is built.
            var tLoadWorld = _main.LoadWorldAsync();
            yield return tLoadWorld;
            ct.ThrowIfCancellationRequested();
            // Yields null when no help entry for transmigration exists; the confirmation model
            // receives whatever was found.
            var helpMaster = _masters.Helps.FirstOrDefault(x => x.Key == Belsavio.HelpMasterCode.Transmigrate);
            var model = new TransmigrateConfirmDialogModel(_jobs.Repository, _masters, _help, helpMaster, tLoadWorld.Result);
            var tShow = ShowDialogAsync(model, ct);
            yield return tShow;
            if (!tShow.Result)
            {
                setResult(false);
                yield break;
            }

            ct.ThrowIfCancellationRequested();
            // Asks the server whether transmigration may go on; the result says whether help was
            // pressed and whether a transfer is already stored.
            var tPreValidate = TransmigrateConfirmDialogModel.ValidateAsync(_jobs.Repository, false, ct);
            yield return tPreValidate;
            if (tPreValidate.Result.isHelpButtonPressed)
            {
                setResult(false);
                yield break;
            }
            
            // An existing transfer would be overwritten, so the player has to accept that message
            // before going on.
            if (tPreValidate.Result.isExistingTransfer)
            {
                var tConfirm = ShowConfirmationMessageAsync(transmigratingMessage);
                yield return tConfirm;
                if (!tConfirm.Result)
                {
                    setResult(false);
                    yield break;
                }
            }

            var useModel = new ConsumableUseModel(_consumable);
            ct.ThrowIfCancellationRequested();
            var dm = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredItems(ConsumableCode.Teleporter(ConsumableCode.TeleporterType.Transmigrate), false, ConsumableExtractType.All),
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.TransmigrationTeleport,
                options: null,
                isVipOnly: false,
                additionalInfo: null,
                showUnUsableReasons: false);
            // The item is used through the account's consumable calculator rather than a dialog
            // group, and its result is the result of the whole flow.
            var tOpenCalculator = _main.Account.OpenConsumableCalculatorAsync(dm, ct);
            yield return tOpenCalculator;
            ct.ThrowIfCancellationRequested();
            setResult(tOpenCalculator.Result);
        }

        /// <summary>
        /// The use model knows the area type, and the boss is summoned at the given world position
        /// through the Positional option.
        /// </summary>
        public Task<bool> ShowSummonFieldBossAsync(int worldId, Position position, SummonableAreaType type, CancellationToken ct)
        {
            var useModel = ConsumableUseModel.CreateForSummonFieldBoss(_consumable, type);
            var model = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredItems(ConsumableCode.SummonFieldBoss()),
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.SummonFieldBoss,
                ItemUseOption.Positional(worldId, position),
                isVipOnly: true,
                additionalInfo: null,
                showUnUsableReasons: false);
            return ShowDialogAsync(model, ct);
        }

        /// <summary>
        /// Lists capture-dummy items with isVipOnly true, and no target option or info panel is
        /// passed.
        /// </summary>
        public Task<bool> ShowCaptureDummyValiantAsync(CancellationToken ct)
        {
            var useModel = new ConsumableUseModel(_consumable);
            var model = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredItems(ConsumableCode.CaptureDummyValiant()),
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.CaptureDummyValiant,
                options: null,
                isVipOnly: true,
                additionalInfo: null,
                showUnUsableReasons: false);
            return ShowDialogAsync(model, ct);
        }

        /// <summary>
        /// Runs the cancel flow as a coroutine; the result is true only when the job was cancelled
        /// on the server.
        /// </summary>
        public Task<bool> ShowJobCancelAsync(Belsavio.DataModels.Job job, CancellationToken ct = default)
        {
            return TaskHelper.StartCoroutine<bool>(c => ShowJobCancelIterator(c, job, ct));
        }

        /// <summary>
        /// Example: a JobMarch goes to the march cancel item dialog, then the resource-loss
        /// warning, then the cancel call. A JobRallyPreparation shows the warning first, then the
        /// item dialog for its rally march, then the warning again. Any other job keeps the
        /// completed false task and ends with false.
        /// </summary>
        private IEnumerator ShowJobCancelIterator(Action<bool> setResult, Belsavio.DataModels.Job job, CancellationToken ct)
        {
            var tCancel = Task.FromResult(false);
            if (job is JobMarch jobMarch)
            {
                // ShowMarchCancelAsync gives false at once when no cancel item is owned, and the
                // flow then stops before any warning.
                tCancel = ShowMarchCancelAsync(jobMarch, ct);
            }
            else if (job is JobRallyPreparation jobRally)
            {
                var tDialog = ShowCreationCancelAsync(job);
                yield return tDialog;
                if (!tDialog.Result)
                {
                    setResult(false);
                    yield break;
                }

                tCancel = ShowMarchCancelAsync(jobRally.RallyMarch, ct);
            }

            yield return tCancel;
            if (!tCancel.Result)
            {
                setResult(false);
                yield break;
            }

            var tConfirm = ShowCreationCancelAsync(job);
            yield return tConfirm;
            if (!tConfirm.Result)
            {
                setResult(false);
                yield break;
            }

            // CancelJobAsync maps a successful server call to true.
            var tJob = CancelJobAsync(job);
            yield return tJob;
            setResult(tJob.Result);
        }

        /// <summary>
        /// Rally attacks need the rally cancel item, and every other march type uses the normal
        /// march cancel item.
        /// </summary>
        private Task<bool> ShowMarchCancelAsync(JobMarch job, CancellationToken ct)
        {
            // The model and the option are keyed by OriginalId, not by Id.
            var model = ConsumableUseModel.CreateForShortening(_consumable, job.OriginalId);
            var code = job.MarchType switch
            {
                MarchType.RallyAttack => ConsumableCode.RallyMarchCancel(),
                _ => ConsumableCode.MarchCancel(),
            };
            var items = model.GetFilteredItems(code, true, ConsumableExtractType.Inventory);
            if (!items.Any())
            {
                return Task.FromResult(false);
            }

            var vm = new ConsumableUseSingleItemDialogModel(model, items, ItemUseOption.Job(job.OriginalId, job.Discriminator));
            return ShowDialogAsync(vm, ct);
        }

        /// <summary>
        /// The job argument is not read; every job gets the same yes/no warning that cancelling
        /// returns no resources.
        /// </summary>
        private Task<bool> ShowCreationCancelAsync(Belsavio.DataModels.Job job)
        {
            return GetDialogGroup().ShowWarningMessageAsync(
                ScriptLocalization.TermDefinition_ConsumableUseDialogManager.CancelingWillNotReturnResourceProceedToCancel,
                CommonDialogMode.YesNo);
        }

        private Task<bool> CancelJobAsync(Belsavio.DataModels.Job job)
        {
            // OnSuccess maps a finished call to true.
            return _jobs.CancelJobAsync(job.Id, job.Discriminator)
                .OnSuccess(() => true);
        }

        /// <summary>
        /// Uses an enhancer remover on one enhancer of one piece of equipment; without a remover in
        /// the inventory it returns false and no dialog opens.
        /// </summary>
        public Task<bool> ShowRemoveEnhancerAsync(int equipmentId, int enhancerId)
        {
            var model = new ConsumableUseModel(_consumable);
            var items = model.GetFilteredItems(ConsumableCode.EnhancerRemover(), true, ConsumableExtractType.Inventory);
            if (!items.Any())
            {
                return Task.FromResult(false);
            }

            var vm = new ConsumableUseSingleItemDialogModel(model, items, ItemUseOption.Enhancer(equipmentId, enhancerId));
            return ShowDialogAsync(vm);
        }

        /// <summary>
        /// Precondition: the job type must have a shortening code; if not, the method throws
        /// NotSupportedException before any dialog. The title depends on the job type, and types
        /// not listed in the switch keep an empty title.
        /// </summary>
        public Task<bool> ShowShorteningAsync(Belsavio.DataModels.Job job, CancellationToken ct = default)
        {
            // The use model is keyed by Id, while the use option below is keyed by OriginalId.
            var useModel = ConsumableUseModel.CreateForShortening(_consumable, job.Id);
            var code = job.GetShorteningConsumableCode() ?? throw new NotSupportedException($"Can't speed up {job.Discriminator}");
            string title = string.Empty;
            switch (job.Discriminator)
            {
                case JobType.March:
                    title = ScriptLocalization.TermDefinition_ConsumableUseDialogManager.MarchSpeedUp; break;
                case JobType.Building:
                    title = ScriptLocalization.TermDefinition_ConsumableUseDialogManager.BuildingSpeedUp; break;
                case JobType.SoldierCreation:
                    // Soldier creation and healing read the type of the first soldier for the
                    // title, so the job's troops need at least one soldier, or First throws.
                    var battleCreation = job.Troops;
                    var b = battleCreation.Soldiers.First().SoldierMaster.Type;
                    title = string.Format(ScriptLocalization.TermDefinition_ConsumableUseDialogManager.SpeedUpFormat, b.FormatGroupName(), b.FormatCreationJobName());
                    break;
                case JobType.Research:
                    title = ScriptLocalization.TermDefinition_ConsumableUseDialogManager.ResearchSpeedUp; break;
                case JobType.CreateEquipment:
                    title = ScriptLocalization.TermDefinition_ConsumableUseDialogManager.EquipmentCreationSpeedUp; break;
                case JobType.UpgradeEquipment:
                    // The cast holds because this case is JobType.UpgradeEquipment; the recipe
                    // decides between the evolution and enhancement titles.
                    title = ((JobUpgradeEquipment)job).EquipmentRecipeMaster.IsEvolution ? ScriptLocalization.TermDefinition_ConsumableUseDialogManager.EquipmentEvolutionSpeedUp : ScriptLocalization.TermDefinition_ConsumableUseDialogManager.EquipmentEnhancementSpeedUp; break;
                case JobType.Healing:
                    var battleRecover = job.Troops;
                    var c = battleRecover.Soldiers.First().SoldierMaster.Type;
                    title = string.Format(ScriptLocalization.TermDefinition_ConsumableUseDialogManager.SpeedUpFormat, c.FormatGroupName(), c.FormatHealingJobName());
                    break;
                case JobType.Expedition:
                    title = ScriptLocalization.TermDefinition_ConsumableUseDialogManager.ExpeditionSpeedUp; break;
                case JobType.ExpeditionPreparation:
                    title = ScriptLocalization.TermDefinition_ConsumableUseDialogManager.InstantlyCompletionOfExpeditionPreparation; break;
            }

            var itemUseOption = new ItemUseOptionJob { JobId = job.OriginalId, JobDiscriminator = (int)job.Discriminator };
            // Reasons why an item can't be used are shown only for march jobs.
            var showUnUsableReasons = job.Discriminator == JobType.March;
            var additionalInfo = new JobContentModel(_jobs, job, false, true);

            // A job that is already gone makes the method throw TaskCanceledException at once;
            // since the method is not async, the caller gets the exception directly instead of a
            // task.
            if (additionalInfo.IsRemoved)
            {
                throw new TaskCanceledException();
            }
            
            var model = new ConsumableUseDialogModel(
                useModel,
                () => useModel.GetFilteredItems(code, job.Discriminator == JobType.ExpeditionPreparation),
                title,
                itemUseOption,
                isVipOnly: false,
                additionalInfo: additionalInfo,
                showUnUsableReasons: showUnUsableReasons);
            return ShowDialogAsync(model, ct);
        }

        /// <summary>
        /// Extends the capacity at one index; the single-item dialog gets a null use option, so no
        /// target is passed with the use.
        /// </summary>
        public Task<bool> ShowCapacityExtensionAsync(CapacityExtensionIndex index)
        {
            var model = new ConsumableUseModel(_consumable);
            var items = model.GetFilteredItems(ConsumableCode.CapacityExtension(index), true, ConsumableExtractType.Inventory);
            if (!items.Any())
            {
                return Task.FromResult(false);
            }

            var vm = new ConsumableUseSingleItemDialogModel(model, items, null);
            return ShowDialogAsync(vm);
        }

        /// <summary>
        /// The shop navigation is fire-and-forget, so the returned task completes once the warning
        /// is answered, without waiting for the shop to open.
        /// </summary>
        public Task ShowConfirmChargeCoinAsync(CancellationToken ct)
        {
            return GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_ConsumableUseDialogManager.NotEnoughGoldWillYouPurchaseGold, ct, CommonDialogMode.YesNo)
                .OnSuccess(ok =>
                {
                    if (ok)
                    {
                        _main.GroupNavigator.NavigateAsync("ChargeCoinShop").FireAndForget();
                    }
                });
        }

        public Task ShowNoticeLimitedUsedQuantity(ConsumableMaster consumable, int requiredQuantity, int usedQuantity)
        {
            // Shortening items get their own message format; both formats receive the item name,
            // the required quantity and the used quantity, in that order.
            var format = consumable.Code.Type == ConsumableType.Shortening ?
                    ScriptLocalization.TermDefinition_ConsumableUseDialogManager.LimitedConsumableShorteningUsedQuantityFormat :
                    ScriptLocalization.TermDefinition_ConsumableUseDialogManager.LimitedConsumableUsedQuantityFormat;
            var message = string.Format(format, consumable.Info.Name, requiredQuantity, usedQuantity);
            return GetDialogGroup().ShowConfirmationMessageAsync(message);
        }

        /// <summary>
        /// Picks the quantity dialog that fits the item's type and parameter; returns null for
        /// acquisition parameters not listed here, for shortening when the model has no related
        /// job, and for any other item type.
        /// </summary>
        private ConsumableUseMultipleDialogModel? CreateDialogModel(Consumable consumable, ConsumableUseModel model, Func<long, Task<bool>> validator)
        {
            switch (consumable.ConsumableMaster.Code.Type)
            {
                case ConsumableType.Acquisition:
                    if (consumable.ConsumableMaster.Code.ParameterCode.IsResource)
                    {
                        // Resource items take the model's resource requirement, so the dialog can
                        // relate the chosen amount to what is needed.
                        return ConsumableUseMultipleDialogModel.CreateForResource(consumable, _currentRepository, validator: validator, requirement: model.RequirementResource);
                    }
                    else if (consumable.ConsumableMaster.Code.ParameterCode == ParameterCode.Exp)
                    {
                        return ConsumableUseMultipleDialogModel.CreateForExp(consumable, model.CurrentValiant, validator: validator);
                    }
                    else if (consumable.ConsumableMaster.Code.ParameterCode == ParameterCode.FriendshipPoint)
                    {
                        return ConsumableUseMultipleDialogModel.CreateForFriendshipPoint(consumable, model.CurrentValiant, validator: validator);
                    }
                    else if (consumable.ConsumableMaster.Code.ParameterCode == ParameterCode.Energy)
                    {
                        return ConsumableUseMultipleDialogModel.CreateForEnergy(consumable, model.CurrentValiant, validator: validator, requirementEnergy: model.RequiredEnergy);
                    }
                    else if (consumable.ConsumableMaster.Code.ParameterCode == ParameterCode.VipPoint)
                    {
                        // The VIP dialog gets a lookup into the model, so it can show the VIP rank
                        // parameters for a chosen amount.
                        return ConsumableUseMultipleDialogModel.CreateForVipPoint(consumable, x => model.GetVipRankParameter(x), validator: validator);
                    }
                    break;
                case ConsumableType.Shortening:
                    if (model.RelatedJob is not null)
                    {
                        return ConsumableUseMultipleDialogModel.CreateForShortening(consumable, model.RelatedJob, validator: validator);
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Shows the dialog of the model on the current page; true when an item was used (or,
        /// for a confirmation dialog, when it was accepted). Unless closeIfDuplicated is false, a
        /// dialog this manager showed before is closed first.
        /// </summary>
        private Task<bool> ShowDialogAsync(object model, CancellationToken ct = default, DialogCreationOptions? options = null, bool closeIfDuplicated = true)
        {
            // Example: with closeIfDuplicated true, opening dialog A and then dialog B cancels A's
            // token, so A closes; with false, B gets the caller's token unchanged, A stays open,
            // and _dialogCts is not touched.
            var dialogCt = closeIfDuplicated ? GetDialogCancellationToken(ct) : ct;
            // CommonDialogModel dialogs already return bool; all other models return a
            // ConsumableUseDialogResult, and only Used maps to true.
            if (model is CommonDialogModel)
            {
                return GetDialogGroup().ShowModalResultDialogAsync<bool>(model, dialogCt, options?.Parent);
            }
            return GetDialogGroup().ShowModalResultDialogAsync<ConsumableUseDialogResult>(model, dialogCt, options?.Parent)
                .OnSuccess(r => r == ConsumableUseDialogResult.Used);
        }

        private Task<bool> ShowConfirmationMessageAsync(string message)
        {
            return GetDialogGroup().ShowConfirmationMessageAsync(message);
        }

        /// <summary>
        /// Read on every call, so each dialog opens on the page that is current at that moment.
        /// </summary>
        private DialogGroup GetDialogGroup()
        {
            return _main.GetCurrentPageDialogGroup();
        }

        /// <summary>
        /// Cancels the previous dialog before building a new source from ct and storing it, so
        /// _dialogCts always belongs to the dialog opened last.
        /// </summary>
        private CancellationToken GetDialogCancellationToken(CancellationToken ct)
        {
            _dialogCts?.Cancel();
            _dialogCts = ct.ToCancellationTokenSourceOneWay();
            return _dialogCts.Token;
        }

        #endregion

        /// <summary>
        /// Completes with the quantity chosen; an item with no multi-use dialog uses none.
        /// </summary>
        public Task<long> ShowConsumableUseMultipleDialogAsync(Consumable consumable, ConsumableUseModel model, Func<long, Task<bool>> validator, CancellationToken ct)
        {
            // With no quantity dialog for this item, no dialog is opened and 0 is returned; the
            // caller must treat 0 as "nothing used".
            var dialogModel = CreateDialogModel(consumable, model, validator);
            if (dialogModel == null)
            {
                return Task.FromResult(0L);
            }
            // Shares _dialogCts with ShowDialogAsync, so opening this dialog closes any other
            // dialog this manager opened before.
            return GetDialogGroup().ShowModalResultDialogAsync<long>(dialogModel, GetDialogCancellationToken(ct));
        }
    }
}
