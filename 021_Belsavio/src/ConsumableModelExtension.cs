/*
 * Turns a ConsumableModel into user-facing text and checks whether it may be used. ToTitle and
 * ToSingleUseDescription branch on the master code's type and, for the Other type, on its index,
 * returning a localized title or a confirmation message. The private teleport helpers build the
 * shared teleport messages into the StringBuilder they are given. ValidateCanUseAsync runs
 * ValidateCanUseIterator as a coroutine through TaskHelper, which may show a warning or a
 * confirmation dialog before the bool result is set.
 */
using WelneLio;
using Belsavio.DataModels;
using Belsavio.Models;
using System.Text;
using System;
using System.Threading.Tasks;
using System.Threading;
using System.Collections;
using I2.Loc;
using Belsavio.Controls;
using Belsavio.Dialog;
using TaskNavigation;
using TaskNavigation.Navigatables;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio
{
    static partial class ConsumableModelExtension
    {
        public static string ToTitle(this ConsumableModel cm)
        {
            // Only the Other type gets special titles; every other type, and any Other index not
            // listed, falls through to the item name.
            if (cm.Master.Code.Type == ConsumableType.Other)
            {
                switch (cm.Master.Code.OtherIndex)
                {
                    // Teleport-style items and the extension ticket keep their own name as the
                    // title.
                    case OtherConsumableIndex.SingleUseTeleportConsumable:
                    case OtherConsumableIndex.RandomTeleportConsumable:
                    case OtherConsumableIndex.TeleportConsumable:
                    case OtherConsumableIndex.Flight:
                    case OtherConsumableIndex.AreaTeleportConsumable:
                    case OtherConsumableIndex.ColosseumTeleportConsumable:
                    case OtherConsumableIndex.PurchaseExtensionTicket:
                        return cm.Name;

                    // These indexes show a localized action title instead of the item name.
                    // RetireConsumableForJapan is not listed here, so its title is its name.
                    case OtherConsumableIndex.RemoveCard:
                        return ScriptLocalization.TermDefinition_Consumable.DetachCard;

                    case OtherConsumableIndex.RetireConsumable:
                        return ScriptLocalization.TermDefinition_Consumable.Withdraw;

                    case OtherConsumableIndex.RenamePlayerNameConsumable:
                        return ScriptLocalization.TermDefinition_Consumable.ChangePlayerName;

                    case OtherConsumableIndex.RenameCharaAvatarConsumable:
                        return ScriptLocalization.TermDefinition_Consumable.ChangeHeroAvatar;

                    case OtherConsumableIndex.HeroSkillReset:
                        return ScriptLocalization.TermDefinition_Consumable.ResetHerosSkill;

                    default:
                        break;
                }
            }

            return cm.Name;
        }

        public static string ToSingleUseDescription(this ConsumableModel cm, ItemUseOption option)
        {
            // One builder is shared by every branch and handed to the helpers, which return its
            // full content.
            var sb = new StringBuilder();

            if (cm.Master.Code.Type == ConsumableType.Other)
            {
                string name = cm.Name;
                switch (cm.Master.Code.OtherIndex)
                {
                    // The teleport cases cast the option to ItemUseOptionPosition inside Teleport,
                    // so callers must pass that type for these indexes.
                    case OtherConsumableIndex.TeleportConsumable:
                        return Teleport(sb, cm.Name, option);

                    case OtherConsumableIndex.AreaTeleportConsumable:
                        // Area teleport and Flight pass true, which adds the notice about the
                        // central shield barrier before the closing question.
                        return Teleport(sb, cm.Name, option, true);

                    case OtherConsumableIndex.RandomTeleportConsumable:
                        return RandomTeleport(sb, cm.Name);

                    case OtherConsumableIndex.Flight:
                        return Teleport(sb, cm.Name, option, true);

                    case OtherConsumableIndex.SingleUseTeleportConsumable:
                        return Teleport(sb, cm.Name, option);

                    case OtherConsumableIndex.ColosseumTeleportConsumable:
                        return ColosseumTeleport(sb, cm.Name);

                    case OtherConsumableIndex.RemoveCard:
                        sb.AppendLine(string.Format(ScriptLocalization.TermDefinition_Consumable.DetachCardByUsingFormat, name));
                        sb.Append(ScriptLocalization.TermDefinition_Common.AreYouOk);
                        return sb.ToString();

                    case OtherConsumableIndex.RetireConsumable:
                    // Both retire indexes share one message: the formatted line, a line break,
                    // then the are-you-ok question.
                    case OtherConsumableIndex.RetireConsumableForJapan:
                        sb.AppendLine(string.Format(ScriptLocalization.TermDefinition_Consumable.StartRetreatByUsingFormat, name));
                        sb.Append(ScriptLocalization.TermDefinition_Common.AreYouOk);
                        return sb.ToString();

                    case OtherConsumableIndex.RenamePlayerNameConsumable:
                        // The one-use phrase is wrapped as red rich text and inserted into the
                        // name-change text together with the quantity the player owns.
                        string colored_name = string.Format(ScriptLocalization.TermDefinition_Consumable.ConsumeItemByOneFormat, name).ToRichText(ColorConstants.Red);
                        sb.Append(string.Format(ScriptLocalization.TermDefinition_Consumable.PlayerNameCanBeChangedItCanContainWideCharactersLettersNumbersSpacePeriodDashesExcludingEmojiItemOwnedCountFormat, colored_name, cm.Item.Quantity));
                        return sb.ToString();

                    case OtherConsumableIndex.RenameCharaAvatarConsumable:
                        sb.Append(string.Format(ScriptLocalization.TermDefinition_Consumable.YouCanChangeHeroAvatarByUsingFormat, name));
                        return sb.ToString();

                    case OtherConsumableIndex.HeroSkillReset:
                        sb.Append(string.Format(ScriptLocalization.TermDefinition_Consumable.YouCanResetHeroSkillByUsingFormat, name));
                        return sb.ToString();

                    default:
                        break;
                }
            }
            else if(cm.Master.Code.Type == ConsumableType.Ticket)
            {
                // Ticket items show the master's description text followed by the question.
                sb.AppendLine(cm.Master.Info.Description);
                sb.Append(ScriptLocalization.TermDefinition_Common.AreYouOk);
                return sb.ToString();
            }
            // Any type or index without a message, such as an unlisted Other index, yields an
            // empty string.
            return string.Empty;
        }



        private static string Teleport(StringBuilder sb, string name, ItemUseOption option, bool isTeleportArea = false)
        {
            var position = (ItemUseOptionPosition)option;
            // The formatted line is appended without a line break. Without the area notice, the
            // question follows on the same line; with it, the notice ends its own line before the
            // question.
            sb.AppendFormat(ScriptLocalization.TermDefinition_Consumable.TeleportToByUsingFormat, name, position.Position.Format());
            if (isTeleportArea)
                sb.AppendLine(ScriptLocalization.TermDefinition_Consumable.ReservedShieldBarrierWillNotActivateInCentral);
            sb.Append(ScriptLocalization.TermDefinition_Common.AreYouOk);
            return sb.ToString();
        }

        private static string ColosseumTeleport(StringBuilder sb, string name)
        {
            sb.AppendFormat(ScriptLocalization.TermDefinition_Consumable.ColosseumTeleportUsingFormat, name);
            sb.Append(ScriptLocalization.TermDefinition_Common.AreYouOk);
            return sb.ToString();
        }

        private static string RandomTeleport(StringBuilder sb, string name)
        {
            sb.AppendFormat(ScriptLocalization.TermDefinition_Consumable.TeleportToRandomPlaceExcludingCentralByUsingFormat, name);
            sb.Append(ScriptLocalization.TermDefinition_Common.AreYouOk);
            return sb.ToString();
        }

        /// <summary>
        /// A capacity extension that can extend nothing more is refused; one that would pass the
        /// maximum asks first, since the excess is discarded. Other items pass.
        /// </summary>
        private static IEnumerator ValidateCanUseIterator(ConsumableModel cm, IConsumableDialogUser dialogUser, Action<bool> setResult, ItemUseOption option, CancellationToken ct, long quantity, bool isSingle)
        {
            // A null ValueMaster also compares unequal, so such items pass as well. setResult,
            // supplied by TaskHelper.StartCoroutine, carries the answer out, and each path below
            // calls it exactly once.
            if (cm.Master.ValueMaster?.Discriminator != ConsumableValueMasterType.CapacityExtension)
            {
                setResult(true);
                yield break;
            }
            switch (cm.ValidateCapacity())
            {
                case CapacityExtensibility.Unable:
                    // The warning dialog is yielded first, and false follows whatever the dialog
                    // returns.
                    yield return dialogUser.GetDialogGroup().ShowWarningMessageAsync(ScriptLocalization.TermDefinition_Consumable.CannotExpandCapacityFurther, ct);
                    setResult(false);
                    break;
                case CapacityExtensibility.Incomplete:
                    var confirmation = dialogUser.GetDialogGroup().ShowConfirmationMessageAsync(ScriptLocalization.TermDefinition_Consumable.WhenExceedingCapacityExceededAmmountWillBeDiscardedAreYouOk, ct);
                    // Result is read only after the confirmation has been yielded, so it holds the
                    // answer; declining gives false.
                    yield return confirmation;
                    setResult(confirmation.Result);
                    break;
                default:
                    // Any other capacity state allows use without a dialog.
                    setResult(true);
                    break;
            }
        }

        public static Task<bool> ValidateCanUseAsync(this ConsumableModel cm, IConsumableDialogUser dialogUser, ItemUseOption option, CancellationToken ct, long quantity = 1, bool isSingle = false)
        {
            // quantity defaults to 1 and isSingle to false; both, like option, are only passed on
            // to the iterator.
            return TaskHelper.StartCoroutine<bool>(c => ValidateCanUseIterator(cm, dialogUser, c, option, ct, quantity, isSingle));
        }
    }
}
