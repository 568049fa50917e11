/*
 * Turns item selections from a consumable-use dialog into use requests and reports their outcome.
 * Each ConsumableUseArgs emitted by itemSelected starts UseIterator as a coroutine; it hands off
 * to UseIteratorInternal, which picks a flow by option type, payment currency and quantity mode,
 * validates, calls ConsumableUseModel.UseAsync and reports success through a callback. After a
 * success the helper plays voice and sound, emits Used, records that something was used and may
 * emit Closed. Closed also fires when the external closedEvent fires, carrying Used or Cancel
 * depending on whether any use succeeded. Dispose ends the input subscriptions.
 */
using System;
using System.Collections;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Pages.Consumable;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.Audio;
using SystemAsync;
using UniRx;
using UnityEngine;

namespace Belsavio
{
    internal class ConsumableUseHelper : IDisposable
    {
        /// <summary>
        /// Holds the itemSelected and closedEvent subscriptions that Dispose ends.
        /// </summary>
        private readonly CompositeDisposable _disposable = new CompositeDisposable();

        private readonly IConsumableDialogUser _consumableUseDialogUser;
        private readonly ConsumableUseModel _useModel;

        private Subject<ConsumableMaster> _used = new Subject<ConsumableMaster>();
        private Subject<ConsumableUseDialogResult> _closed = new Subject<ConsumableUseDialogResult>();
        /// <summary>
        /// Set after any successful use; decides Used versus Cancel when the dialog is closed from
        /// outside.
        /// </summary>
        private bool _anyUsed = false;

        /// <summary>
        /// Passed to every dialog, validation and purchase confirmation the flows start.
        /// </summary>
        private CancellationToken _ct;

        public ConsumableUseHelper(
            IObservable<ConsumableUseArgs> itemSelected,
            ConsumableUseModel useModel,
            ItemUseOption option,
            bool isOneTime,
            IConsumableDialogUser consumableDialogUser,
            IObservable<Null> closedEvent,
            CancellationToken ct,
            bool isRename = false,
            AsyncFunc<ItemUseOption, bool> customValidater = null,
            bool closeIfError = false)
        {
            _consumableUseDialogUser = consumableDialogUser;
            _useModel = useModel;
            _ct = ct;

            // A null closedEvent is accepted; Closed then fires only from the use and error paths.
            RegisterClosedEvent(closedEvent);


            _disposable.Add(
                itemSelected.Subscribe((c) =>
                {
                    // Each selection starts its own coroutine, which the subscription does not
                    // wait for.
                    UseIterator(c, option, isOneTime, isRename, customValidater).StartCoroutine()
                        .Then(x =>
                        {
                            // With closeIfError, a failed use emits Cancel before the exception is
                            // rethrown through the continuation.
                            if (x.IsFaulted)
                            {
                                if (closeIfError)
                                {
                                    Close(ConsumableUseDialogResult.Cancel);
                                }
                                x.ThrowIfException();
                            }

                            return;
                        })
                        .FireAndForget();
                }));
        }

        public IObservable<ConsumableMaster> Used => _used;

        public IObservable<ConsumableUseDialogResult> Closed => _closed;

        private void RegisterClosedEvent(IObservable<Null> closedEvent)
        {
            if (closedEvent == null) return;

            _disposable.Add(
                closedEvent.Subscribe(_ =>
                {
                    // Example: one successful use then an external close gives Used; closing with
                    // no use gives Cancel.
                    var result = _anyUsed ? ConsumableUseDialogResult.Used : ConsumableUseDialogResult.Cancel;
                    Close(result);
                }));
        }

        private IEnumerator UseIterator(ConsumableUseArgs args, ItemUseOption option, bool isOneTime, bool isRename
            , AsyncFunc<ItemUseOption, bool> customValidater)
        {
            // Items whose option must be a Valiant get the current valiant when the caller
            // supplied no option.
            if (args.Item.Item.OptionType == ItemUseOptionType.Valiant && option == null)
            {
                // 英雄のみの場合は自動で選択
                option = ItemUseOption.Valiant(_useModel.CurrentValiant.Id);
            }

            // The result is the value the inner flow passes to its used callback.
            var useInternal = TaskHelper.StartCoroutine<bool>(
                c => UseIteratorInternal(c, args, option, isRename, customValidater));
            yield return useInternal;

            // A failed or cancelled use stops here: no sound, no Used event, and _anyUsed keeps
            // its value.
            if (!useInternal.Result)
                yield break;

            // Without a dialog user the use still happened, but nothing is announced and Closed is
            // not emitted.
            if (_consumableUseDialogUser == null)
                yield break;

            _consumableUseDialogUser.PlayItemUseVoice(args.Item.MasterId);
            _consumableUseDialogUser.Play(GetSeName(args.Item.Master), EnsembleMode.Solo);

            _used.OnNext(args.Item.Master);

            _anyUsed = true;

            // ダイアログ閉じるか
            var isClose = isOneTime || (!args.Item.CanUse(option));

            // Example: isOneTime false and the item still usable, but the required resource is at
            // Lack, so isClose becomes true and Closed carries Used.
            if (_useModel.RequirementResource != null)
            {
                isClose |= _useModel.RequirementResource.Sufficiency == RequirementSufficiency.Lack;
            }

            if (isClose)
            {
                Close(ConsumableUseDialogResult.Used);
            }
        }

        private IEnumerator UseIteratorInternal(Action<bool> used, ConsumableUseArgs args, ItemUseOption option,
            bool isRename, AsyncFunc<ItemUseOption, bool> customValidater)
        {
            // VIP activation without isRename shows the rename dialog instead of a normal use and
            // reports its result as success; with isRename it goes on to the normal flow.
            if (args.Item.Item.OptionType == ItemUseOptionType.VIPActivation)
            {
                if (!isRename)
                {
                    var rename = _consumableUseDialogUser.GetConsumableDialogManager().ShowUserRenameAsync();
                    yield return rename;
                    used(rename.Result);
                    yield break;
                }
            }
            else if (args.Item.Item.OptionType == ItemUseOptionType.RemoteShop)
            {
                // Transmigrate teleporters use the item with platform info once the teleport
                // dialog confirms, skipping currency checks and validation; other RemoteShop items
                // take the normal flow.
                if (args.Item.Item.ConsumableMaster.Code.IsTransmigrateTeleporter())
                {
                    var teleport = _consumableUseDialogUser.GetConsumableDialogManager().ShowTransmigrateTeleportAsync(_ct);
                    yield return teleport;

                    if(!teleport.Result)
                        yield break;

                    yield return _useModel.UseAsync(args, _useModel.GetItemUseOptionPlatformInfo());
                    used(true);
                    yield break;
                }
            }

            // ThroughCoin leaves the currency null, so no purchase confirmation is shown; unknown
            // use types throw.
            ParameterCode? currency = null;
            switch (args.UseType)
            {
                case ItemUseType.ThroughCoin:
                    break;
                case ItemUseType.ChargeCoin:
                    currency = ParameterCode.ChargeCoin;
                    break;
                case ItemUseType.Loyalty:
                    currency = ParameterCode.Loyalty;
                    break;
                default:
                    throw new Exception("未対応" + args.UseType);
            }

            if (currency != null)
            {
                // Confirms buying ability for one unit in the chosen currency; a false result ends
                // the flow before any use.
                var validateBuyAbility = _consumableUseDialogUser.ValidateBuyAbilityAndConfirmAsync(args.Item, currency.Value, 1, _ct);
                yield return validateBuyAbility;
                if (!validateBuyAbility.Result)
                    yield break;
            }

            // Joins item validation with the optional custom validator so the max, multiple and
            // single paths all share one check per quantity.
            Func<long, Task<bool>> validateAsync = (quantity => ValidateAsync(quantity, args, option, customValidater));

            // Max use validates and uses the valiant's actual usable count in one step; the long
            // count is cast to int for UseAsync.
            if (args.IsMaxUse)
            {
                var consumable = args.Item.Item;
                var valiant = _useModel.CurrentValiant;
                long usableCount = valiant.GetActualUsableCount(consumable);

                var validateCanUse = validateAsync(usableCount);
                yield return validateCanUse;

                if (!validateCanUse.Result)
                    yield break;

                yield return _useModel.UseAsync(args, option, (int)usableCount);
                used(true);
            }
            else
            {
                // The multiple-use dialog lets the user pick a quantity checked by validateAsync;
                // a result of 0 means the dialog was cancelled.
                if (CanUseMultiple(args))
                {
                    var dialog = _consumableUseDialogUser.ShowMultipleAsync(args.Item.ItemHolder.Item, _useModel,
                        validateAsync, _ct);
                    yield return dialog;

                    if (dialog.Result == 0)
                        yield break;

                    var t = _useModel.UseAsync(args, option, (int)dialog.Result);
                    yield return t;

                    // UseAsync returns the count actually used; example: 5 chosen but 3 used shows
                    // a notice with 5 and 3 before success is reported.
                    if (dialog.Result != t.Result)
                    {
                        // stackによって消費アイテム数に満たない数が使われていたら通知
                        yield return _consumableUseDialogUser.ShowNoticeLimitedUsedQuantity(args.Item.Item.ConsumableMaster, (int)dialog.Result, t.Result);
                    }

                    used(true);
                }
                else
                {
                    // Single use validates a quantity of 1.
                    var validateCanUse = validateAsync(1);
                    yield return validateCanUse;

                    if (!validateCanUse.Result)
                        yield break;

                    yield return _useModel.UseAsync(args, option);
                    used(true);
                }
            }
        }

        private Task<bool> ValidateAsync(
            long quantity,
            ConsumableUseArgs args,
            ItemUseOption option,
            AsyncFunc<ItemUseOption, bool> customValidater)
        {
            // The custom validator runs only when the item's own check passed; otherwise that
            // result is returned as is, so false never reaches the custom check.
            return args.Item.ValidateCanUseAsync(_consumableUseDialogUser, option, _ct, quantity)
                .OnSuccessWithTask(r => r && customValidater != null ? customValidater(option, _ct) : Task.FromResult(r));
        }

        private bool CanUseMultiple(ConsumableUseArgs args)
        {
            var master = args.Item.Item.ConsumableMaster;
            // Fewer than two items, or a CanUseMultiple flag that is false or null, means single
            // use.
            if (args.Item.Quantity < 2 || master.CanUseMultiple != true)
                return false;

            // Shortening items need a related job with room for at least two uses of their
            // shortening seconds.
            if (master.Code.Type == ConsumableType.Value_Shortening && _useModel.RelatedJob != null)
            {
                var v = (ConsumableValueMasterShortening) master.ValueMaster;
                var usableCount = _useModel.RelatedJob.Item.GetShorteningUsableCount(v.ShorteningSeconds);
                return usableCount >= 2;
            }

            // Acquisition items open the dialog only when at least two uses fit for their
            // parameter kind; other codes and other consumable types fall through to false.
            if (master.Code.Type == ConsumableType.Value_Acquisition)
            {
                var v = (ConsumableValueMasterAcquisition) master.ValueMaster;
                var code = master.Code.ParameterCode;
                if (code.IsResource)
                {
                    return _useModel.GetUsableCount(code.ResourceType, v.Quantity) >= 2;
                }

                if (code == ParameterCode.Exp)
                {
                    return _useModel.CurrentValiant.GetExpUsableQuantity(v.Quantity) >= 2;
                }

                if (code == ParameterCode.Energy)
                {
                    return _useModel.CurrentValiant.GetUsableCount(code.ConstantIncrementIndex, v.Quantity) >= 2;
                }

                if (code == ParameterCode.FriendshipPoint)
                {
                    return _useModel.CurrentValiant.GetFriendshipPointUsableQuantity(v.Quantity) >= 2;
                }

                if (code == ParameterCode.VipPoint)
                {
                    // ポイント系が増えた場合は、バーガーなどをVIPポイントに使っている場合でもダイアログが開いてしまう
                    // 複数使うと最大ランクを超えてしまう場合分以上は加算されないので、気になるようであれば個別で対応する
                    return _useModel.GetVipRankParameter().GetPointAcquisitionItemUsableQuantity(v.Quantity) >= 2;
                }
            }

            return false;
        }

        private void Close(ConsumableUseDialogResult result)
        {
            // Only signals the result; closing the dialog is up to the subscriber.
            _closed.OnNext(result);
        }

        public void Dispose()
        {
            _disposable.Dispose();
        }

        private SoundEffectNames GetSeName(ConsumableMaster master)
        {
            var code = master.Code;
            var parameterType = code.ParameterCode;

            // The consumable type picks the sound, with parameter code and other index refining
            // it; unmatched cases return Nil.
            switch (code.Type)
            {
                case ConsumableType.Boost:
                case ConsumableType.Value_Rate:
                    // SpecialBoost barriers play the barrier sound; other boosts and rate items
                    // play StartBoost.
                    if (code.ParameterCode.Type == ParameterType.SpecialBoost &&
                        parameterType.SpecialBoostType == SpecialBoostType.Barrier)
                        return SoundEffectNames.UseBarrier;

                    return SoundEffectNames.StartBoost;

                case ConsumableType.Value_Acquisition:
                    if (parameterType.Type == ParameterType.Usually &&
                        parameterType == ParameterCode.Energy)
                        return SoundEffectNames.Nil; // エネルギー使用はここにはこない

                    break;

                case ConsumableType.Value_Shortening:
                    return SoundEffectNames.Shortening;

                case ConsumableType.MarchSpeed:
                    return SoundEffectNames.SpeedUpMarch;

                case ConsumableType.AssetBox:
                    break;

                case ConsumableType.RemoteShopLimit:
                    // Both teleporter kinds play the teleport start sound; two other indexes of
                    // this type have sounds of their own.
                    if (code == ConsumableCode.Teleporter(ConsumableCode.TeleporterType.RemoteShop) ||
                        code.IsTransmigrateTeleporter())
                        return SoundEffectNames.TeleportStart;

                    if (code.OtherIndex == OtherConsumableIndex.ChangeVipBoostEnhanceType)
                        return SoundEffectNames.RemoveEnhancer;

                    if (code.OtherIndex == OtherConsumableIndex.VipBurger)
                    {
                        return SoundEffectNames.StartBoost;
                    }

                    break;
            }

            return SoundEffectNames.Nil;
        }

        /// <summary>
        /// The same helper, for callers that give the token before the closing event.
        /// </summary>
        public ConsumableUseHelper(
            IObservable<ConsumableUseArgs> itemSelected,
            ConsumableUseModel useModel,
            ItemUseOption option,
            bool isOneTime,
            IConsumableDialogUser consumableDialogUser,
            CancellationToken ct,
            IObservable<Null> closedEvent,
            bool isRename = false,
            AsyncFunc<ItemUseOption, bool> customValidater = null,
            bool closeIfError = false)
            : this(itemSelected, useModel, option, isOneTime, consumableDialogUser, closedEvent, ct, isRename, customValidater, closeIfError)
        {
        }
    }
}
