/*
 * Drives the alliance founding form: it shows the page model's symbol, tag, name, language,
 * approval setting and description, and edits them through dialogs. Each change button starts a
 * coroutine that opens an input dialog and writes a non-empty answer back to the model. The
 * model's property-change events then redraw the matching field through
 * SourcePropertyChangedEvent. The create button checks the model's validation message first. It
 * either shows a warning or asks the model to create the alliance, and completes _creationTcs on
 * success. Callers outside the view wait on AwaitAllianceCreation, AwaitReturn or
 * AwaitSymbolChanging to learn which way the page ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using UniRx.Triggers;
using WelneLio;
using WelneLio.UI.Controls;
using GeneratedCommon.Tasks;
using Belsavio.Common;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Pages.Alliance
{
    [DataContextType(typeof(AllianceCreationPageModel))]
    public partial class AllianceCreationView : CommonView, IComposite, IDataContextType, IAssetConsumer, IDialogUser
    {
        [SerializeField]
        private Text _titleText;
        [SerializeField]
        private Text _symbolLabelText;
        [SerializeField]
        private Image _symbolImage;
        [SerializeField]
        private CommonButton _symbolChangeButton;
        [SerializeField]
        private Text _tagLabelText;
        [SerializeField]
        private Text _tagText;
        [SerializeField]
        private CommonButton _tagChangeButton;
        [SerializeField]
        private Text _nameLabelText;
        [SerializeField]
        private Text _nameText;
        [SerializeField]
        private CommonButton _nameChangeButton;
        [SerializeField]
        private Text _languageLabelText;
        [SerializeField]
        private Text _languageValueText;
        [SerializeField]
        private CommonButton _languageChangeButton;
        [SerializeField]
        private Text _approvalLabelText;
        [SerializeField]
        private CommonToggle _approvalToggle;
        [SerializeField]
        private Text _descriptionLabelText;
        [SerializeField]
        private Text _descriptionText;
        [SerializeField]
        private CommonButton _descriptionChangeButton;
        /// <summary>
        /// The first footer button is used as the create button through CreateButton, so this list
        /// must hold at least one entry or that property throws.
        /// </summary>
        [SerializeField]
        private List<CommonButton> _footerButtons;
        [SerializeField]
        private CommonButton _cancelButton;
        /// <summary>
        /// Completed once the alliance has been founded, or cancelled through the registration.
        /// </summary>
        TaskCompletionSource<object> _creationTcs = new TaskCompletionSource<object>();

        Type IDataContextType.DataContextType { get { return typeof(AllianceCreationPageModel); } }

        /// <summary>
        /// A null DataContext casts to null, and every handler below checks for that before
        /// touching the model.
        /// </summary>
        public AllianceCreationPageModel ViewModel { get { return (AllianceCreationPageModel)DataContext; } }

        private void OnStart()
        {
            // A new data context gets fresh button bindings and a full redraw of every field from
            // that model.
            this.DataContextChanged.Subscribe((dc) =>
                {
                    if (ViewModel == null)
                        return;
                    SetBindingThis(ViewModel);
                    SetName(ViewModel?.Name);
                    SetTag(ViewModel?.Tag);
                    SetDescription(ViewModel?.Description);
                    SetIconImageId(ViewModel == null ? 0 : ViewModel.IconImageId);
                    SetLanguageLabel(ViewModel?.LanguageLabel);
                    SetRequiresApproval(ViewModel == null ? default(bool?) : ViewModel.RequiresApproval);
                });

            // Only the named properties redraw one field each; any other property name is ignored.
            this.SourcePropertyChangedEvent.Subscribe((value) =>
                {
                    switch (value.EventArgs.PropertyName)
                    {
                        case "Name":
                            SetName(ViewModel?.Name);
                            break;
                        case "Tag":
                            SetTag(ViewModel?.Tag);
                            break;
                        case "Description":
                            SetDescription(ViewModel?.Description);
                            break;
                        case "IconImageId":
                            SetIconImageId(ViewModel == null ? 0 : ViewModel.IconImageId);
                            break;
                        case "LanguageLabel":
                            SetLanguageLabel(ViewModel?.LanguageLabel);
                            break;
                        // A LanguageCode change redraws nothing here; the shown language text
                        // follows LanguageLabel only.
                        case "LanguageCode":
                            break;
                        case "RequiresApproval":
                            SetRequiresApproval(ViewModel == null ? default(bool?) : ViewModel.RequiresApproval);
                            break;
                    }
                });

            // Applies the same binding and redraw at once when a model is already set before
            // Start.
            if (ViewModel != null)
            {
                SetBindingThis(ViewModel);
                SetName(ViewModel?.Name);
                SetTag(ViewModel?.Tag);
                SetDescription(ViewModel?.Description);
                SetIconImageId(ViewModel == null ? 0 : ViewModel.IconImageId);
                SetLanguageLabel(ViewModel?.LanguageLabel);
                SetRequiresApproval(ViewModel == null ? default(bool?) : ViewModel.RequiresApproval);
            }
        }
        /// <summary>
        /// Read on every use, so it always reflects the current first entry of _footerButtons.
        /// </summary>
        private CommonButton CreateButton { get { return _footerButtons[0]; } }

        protected override void StartInternal()
        {
            OnStart();
            // The labels are written after OnStart has bound the model, so localized texts are in
            // place before the first click can happen.
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition.EstablishAlliance;
            _symbolLabelText.text = I2.Loc.ScriptLocalization.TermDefinition.AllianceSymbol;
            _nameLabelText.text = I2.Loc.ScriptLocalization.TermDefinition.AllianceFullName;
            _tagLabelText.text = I2.Loc.ScriptLocalization.TermDefinition.AllianceAbbreviatedName;
            _approvalLabelText.text = I2.Loc.ScriptLocalization.TermDefinition.PermissionNeeded;
            _descriptionLabelText.text = I2.Loc.ScriptLocalization.TermDefinition.AllianceDescription;
            CreateButton.Label = I2.Loc.ScriptLocalization.TermDefinition.AllianceEstablishing;
            _cancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition.Cancel;
            _languageLabelText.text = I2.Loc.ScriptLocalization.TermDefinition.AllianceLanguage;
            // The create button plays the OK sound and cancel plays the cancel sound.
            CreateButton.Sound = SoundEffectNames.Ok;
            _cancelButton.Sound = SoundEffectNames.Cancel;
            // This runs after OnStart, so the toggle ends up off at start even if the model's
            // RequiresApproval was true when OnStart drew it.
            _approvalToggle.IsOn = false;
        }

        /// <summary>
        /// Every handler captures the model passed in, and all subscriptions go into
        /// DataContextDisposables alongside the other bindings tied to this data context.
        /// </summary>
        private void SetBindingThis(AllianceCreationPageModel value)
        {
            //Name
            DataContextDisposables.Add(
                _nameChangeButton.Click.Subscribe(_ =>
                {
                    // Each click starts its own coroutine, so two quick clicks can open two name
                    // dialogs.
                    TaskHelper.StartCoroutine(InputNameIterator(value), null).FireAndForget(); //名前入力
                })
            );
            //ApprovalToggle
            DataContextDisposables.Add(
                _approvalToggle.IsOnChanged.Subscribe(isOn =>
                {
                    // Forwards every toggle change to the model through UpdateApproval rather than
                    // setting the property directly.
                    UpdateApproval(value, isOn); //承認切り替え
                })
            );
            //Description
            DataContextDisposables.Add(
                _descriptionChangeButton.Click.Subscribe(_ =>
                {
                    TaskHelper.StartCoroutine(InputDescriptionIterator(value), null).FireAndForget(); //概要入力
                })
            );
            //Tag
            DataContextDisposables.Add(
                _tagChangeButton.Click.Subscribe(_ =>
                {
                    TaskHelper.StartCoroutine(InputTagIterator(value), null).FireAndForget(); //タグ入力
                })
            );
            //LanguageCode
            DataContextDisposables.Add(
                _languageChangeButton.Click.Subscribe(_ =>
                {
                    TaskHelper.StartCoroutine(InputLanguageCodeIterator(value), null).FireAndForget(); //言語選択
                })
            );
            // Create Button
            DataContextDisposables.Add(
                CreateButton.Click.Subscribe(_ =>
                {
                    // The returned task is not awaited; any result, warning or success path is
                    // handled inside CreateAllianceAsync.
                    CreateAllianceAsync(value).FireAndForget();
                })
            );
        }

        /// <summary>
        /// The symbol loads asynchronously with the asset manager, and CancelOnDestroy is passed so
        /// the load is tied to this view's lifetime.
        /// </summary>
        private void SetIconImageId(int value) { _symbolImage.SetAllianceSymbolAsync(this.GetAssetManager(), value, CancelOnDestroy); }
        private void SetName(string value) { _nameText.text = value; }
        private void SetTag(string value) { _tagText.text = value.FormatAllianceTag(); }
        /// <summary>
        /// A null RequiresApproval is shown as an unchecked toggle.
        /// </summary>
        private void SetRequiresApproval(bool? value) { _approvalToggle.IsOn = value ?? false; }
        private void SetDescription(string value) { _descriptionText.text = value; }
        private void SetLanguageLabel(string value) { _languageValueText.text = value; }

        private IEnumerator InputNameIterator(AllianceCreationPageModel vm)
        {
            var t = this.ShowAllianceNameUpdateDialogAsync(vm.Name);
            yield return t;
            // A dismissed dialog or an empty answer leaves the current name unchanged; a non-empty
            // answer sets vm.Name, which then redraws the field through the property-change
            // subscription.
            if (!string.IsNullOrEmpty(t.Result)) vm.Name = t.Result;
        }

        private IEnumerator InputTagIterator(AllianceCreationPageModel vm)
        {
            var t = this.ShowAllianceTagUpdateDialogAsync(vm.Tag);
            yield return t;
            // Same rule as the name: only a non-empty tag replaces the model's tag.
            if (!string.IsNullOrEmpty(t.Result)) vm.Tag = t.Result;
        }

        private IEnumerator InputLanguageCodeIterator(AllianceCreationPageModel vm)
        {
            var t = this.ShowAllianceLanguageSelectionDialogAsync(vm.LanguageCode);
            yield return t;
            // The code is applied through SetLanguageCode, not by a property set, and only when
            // the dialog returned a result.
            if (t.Result != null) vm.SetLanguageCode(t.Result.LanguageCode);
        }
        private IEnumerator InputDescriptionIterator(AllianceCreationPageModel vm)
        {
            var t = this.ShowAllianceDescriptionUpdateDialogAsync(vm.Description);
            yield return t;
            // An empty description from the dialog is ignored, so the description cannot be
            // cleared through this dialog.
            if (!string.IsNullOrEmpty(t.Result)) vm.Description = t.Result;
        }

        /// <summary>
        /// Maps the toggle onto a nullable flag: checked stores true, unchecked stores null rather
        /// than false. SetRequiresApproval later shows that null as unchecked.
        /// </summary>
        private void UpdateApproval(AllianceCreationPageModel vm, bool value)
        {
            if (value)
            {
                vm.RequiresApproval = value;
            }
            else
            {
                vm.RequiresApproval = null;
            }
        }

        /// <summary>
        /// Founds the alliance once its name and tag are filled in; a missing one is told instead.
        /// </summary>
        private Task CreateAllianceAsync(AllianceCreationPageModel vm)
        {
            // A non-empty message means validation failed, and the message text itself is shown to
            // the user.
            var message = vm.GetAllianceCreationValidationMessage();
            if (!string.IsNullOrEmpty(message))
            {
                // On failure the returned task is the warning dialog's, and _creationTcs stays
                // incomplete so the page remains open.
                return this.GetDialogGroup().ShowWarningMessageAsync(message);
            }
            // TrySetResult is used so a second successful creation does not throw once the source
            // is already complete.
            return vm.CreateAllianceAsync().OnSuccess(() => { _creationTcs.TrySetResult(null); });
        }

        /// <summary>
        /// The language list with the current language chosen; the result is null when dismissed.
        /// </summary>
        private Task<AllianceLanguageCodeResult> ShowAllianceLanguageSelectionDialogAsync(string languageCode)
        {
            // The dialog model comes from the DialogModelFactory in the data bag, seeded with the
            // current code so the list opens on it.
            return this.GetDialogGroup().ShowModalResultDialogAsync<AllianceLanguageCodeResult>(
                this.GetDataBagValue<DialogModelFactory>().CreateAllianceLanguageSelection(languageCode));
        }

        internal Task AwaitAllianceCreation(CancellationToken ct)
        {
            // The token is registered against _creationTcs before its task is returned, so the
            // caller's cancellation is tied to the same source that success completes.
            ct.Register(_creationTcs);
            return _creationTcs.Task;
        }

        //戻るボタン
        internal Task AwaitReturn(CancellationToken ct)
        {
            // Returns a task for the first click of the cancel button, tied to the given token.
            return _cancelButton.Click.ToFirstTask(ct);
        }
        /// <summary>
        /// Returns a task for the first click of the symbol change button; the symbol editing
        /// itself is handled by whoever awaits this.
        /// </summary>
        internal Task AwaitSymbolChanging(CancellationToken ct)
        {
            return _symbolChangeButton.Click.ToFirstTask(ct);
        }
    }
}
