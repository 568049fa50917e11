/*
 * A confirmation dialog for transmigration, with its model. When the view starts, and again
 * whenever its DataContext changes, it binds the model. A non-negative HelpId shows a labelled
 * help button that opens that help entry, and a negative one hides it. A non-empty ConfirmMessage
 * fills the confirm text, and an empty one hides it. The model has two constructors (OK-only with
 * a required help master, or Yes/No for a world), an ordered validation of the player's state, and
 * an asynchronous check for a transfer in progress.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.Dialog;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    /// <summary>
    /// The attribute and the explicit IDataContextType property both report
    /// TransmigrateConfirmDialogModel.
    /// </summary>
    [DataContextType(typeof(TransmigrateConfirmDialogModel))]
    public class TransmigrateConfirmDialog : CommonDialog, IComposite, IDataContextType, IDialogUser, IHelpDialogUser
    {
        #region Inspector variables

        [SerializeField]
        private CommonButton _helpButton;

        [SerializeField]
        private Text _confirmText;

        #endregion Inspector variables

        #region IDataContextType

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(TransmigrateConfirmDialogModel); }
        }

        #endregion IDataContextType

        #region Public properties

        public TransmigrateConfirmDialogModel ViewModel
        {
            // A plain cast, so a DataContext of any other type throws, and a null context gives
            // null.
            get { return (TransmigrateConfirmDialogModel)this.DataContext; }
        }

        #endregion Public properties

        #region Private methods

        private void OnStart()
        {
            // Rebinds on every later change of context, and ignores contexts that are null.
            DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null)
                {
                    return;
                }

                this.SetBindingThis(this.ViewModel);
            });

            // Covers a context that was already set before Start, which the subscription above
            // does not catch.
            if (this.ViewModel != null)
            {
                this.SetBindingThis(this.ViewModel);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
        }

        private void SetBindingThis(TransmigrateConfirmDialogModel value)
        {
            if (value.HelpId >= 0)
            {
                this._helpButton.Label = value.HelpLabel;

                // The click subscription goes into DataContextDisposables, so its lifetime is tied
                // to that collection. It captures the bound model's HelpId.
                this.DataContextDisposables.Add(
                    this._helpButton.Click.Subscribe(_ =>
                    {
                        this.GetHelpDialogManager().ShowAsync(value.HelpId).FireAndForget();
                    })
                );
            }
            else
            {
                this._helpButton.gameObject.SetActive(false);
            }

            if (!string.IsNullOrEmpty(value.ConfirmMessage))
            {
                this._confirmText.text = value.ConfirmMessage;
            }
            else
            {
                this._confirmText.gameObject.SetActive(false);
            }
        }

        #endregion Private methods
    }

    public class TransmigrateConfirmDialogModel : TaskNavigation.Navigatables.Dialogs.CommonDialogModel
    {
        public string ConfirmMessage { get; private set; }

        public string HelpLabel { get; private set; }

        public int HelpId { get; private set; }

        public TransmigrateConfirmDialogModel(string description, DataModels.HelpMaster helpMaster, string confirmMessage, IEnumerable<string> buttonLabels)
            : base(ScriptLocalization.TermDefinition_Common.Confirm.InsertAutoSpacing(10), description, TaskNavigation.Navigatables.Dialogs.CommonDialogMode.OkOnly, buttonLabels)
        {
            this.HelpId = helpMaster.Id;
            this.HelpLabel = helpMaster.Title;

            this.ConfirmMessage = confirmMessage;
        }

        public enum ValidateResult
        {
            Success,
            CapturedHero,
            SomethingInMarching,
            PortableAccountNotRegistered,
            StayingAnyWorld,
            HasAlliance,
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure is returned. For example, a
        /// captured hero whose player also has an alliance gives CapturedHero. A null hero skips
        /// the first check, and the other arguments are dereferenced without checks.
        /// </summary>
        public static ValidateResult Validate(DataModels.User player, DataModels.ValiantHero hero, DataModels.JobRepository jobRepository, Belsavio.Models.PortableAccountModel portableAccountModel)
        {
            if (hero != null && hero.StatusType == DataModels.HeroStatusType.Captured)
            {
                return ValidateResult.CapturedHero;
            }
            if (jobRepository.HasPlayersOperation)
            {
                return ValidateResult.SomethingInMarching;
            }
            if (!portableAccountModel.IsPortableAccountRegistered)
            {
                return ValidateResult.PortableAccountNotRegistered;
            }
            if (!player.IsInHomeWorld)
            {
                return ValidateResult.StayingAnyWorld;
            }
            if (player.HasAlliance)
            {
                return ValidateResult.HasAlliance;
            }
            return ValidateResult.Success;
        }

        /// <summary>
        /// Asks whether the player moves to the transmigration's world; a missing help master hides the help button.
        /// </summary>
        public TransmigrateConfirmDialogModel(DataModels.JobRepository jobRepository, DataModels.MasterRepository masters, Belsavio.Models.HelpModel help, DataModels.HelpMaster helpMaster, DataModels.World world)
            : base(ScriptLocalization.TermDefinition_TransmigrateConfirmDialog.Transmigrate, world?.Name, TaskNavigation.Navigatables.Dialogs.CommonDialogMode.YesNo, null)
        {
            // ConfirmMessage is never set by this constructor, so it stays null and the view hides
            // the confirm text.
            this.HelpId = helpMaster?.Id ?? -1;
            this.HelpLabel = helpMaster?.Title;
        }

        /// <summary>
        /// The check made before the item is used: no dialog of its own, so no help button was pressed; a transfer
        /// exists when the caller knows of one or a transmigration is under way (a job of a transmigrate teleporter
        /// in the job repository).
        /// </summary>
        public static System.Threading.Tasks.Task<(bool isHelpButtonPressed, bool isExistingTransfer)> ValidateAsync(DataModels.JobRepository jobRepository, bool isExistingTransfer, System.Threading.CancellationToken ct)
        {
            // The token is checked only once, before the result is built. The task returned is
            // already complete.
            ct.ThrowIfCancellationRequested();
            // Any() stops at the first matching job. When isExistingTransfer is already true, the
            // || stops the job list from being scanned at all.
            return System.Threading.Tasks.Task.FromResult((false, isExistingTransfer || jobRepository.Jobs.Items.OfType<DataModels.JobBoost>().Any(x => DataModels.ConsumableCodeExtension.IsTransmigrateTeleporter(x.Code))));
        }
    }
}
