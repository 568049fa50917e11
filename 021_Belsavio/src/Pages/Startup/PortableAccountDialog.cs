/*
 * Runs the portable account dialog for four modes (login, register, change ID, change password)
 * and returns the user's choice to whoever opened it. StartInternal fills in localized labels,
 * empties the inputs and subscribes the footer buttons and the history list; SetData then takes
 * the PortableAccountDialogModel and shows or hides field groups for the chosen mode. Pressing the
 * positive button runs GetValidationMessage for the current mode: any message is shown as a
 * warning and the dialog stays open, otherwise the dialog closes with an account built from the ID
 * and password inputs.
 */
using Belsavio.DataModels;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Startup
{

    [DataContextType(typeof(PortableAccountDialogModel))]
    public class PortableAccountDialog : ResultDialogBase<IPortableAccountDialogResult>, IComposite, IDataContextType, IDialogUser
    {
        public PortableAccountDialog() { }

        [SerializeField]
        Text _titleText = null;

        [SerializeField]
        System.Collections.Generic.List<PortableAccountField> _fields;

        [SerializeField]
        GameObject _accountListGroup;

        [SerializeField]
        Text _accountHeaderText;

        [SerializeField]
        ListView _accountListView;

        [SerializeField]
        Text _accountNoteText;

        [SerializeField]
        System.Collections.Generic.List<CommonButton> _footerButtons;

        /// <summary>
        /// Allows letters, digits, hyphen and underscore; the + needs at least one character, so an
        /// empty ID fails here with the invalid-characters message rather than the length message.
        /// </summary>
        private static Regex IdPattern = new Regex(@"^[-_0-9a-zA-Z]+$");
        /// <summary>
        /// Anchored and alphanumeric only; the three unanchored patterns below each just test that
        /// at least one character of their class appears somewhere.
        /// </summary>
        private static Regex PasswordPattern = new Regex(@"^[0-9a-zA-Z]+$");
        private static Regex PasswordPatternDigit = new Regex(@"[0-9]+");
        private static Regex PasswordPatternLowerLatin = new Regex(@"[a-z]+");
        private static Regex PasswordPatternUpperLatin = new Regex(@"[A-Z]+");

        System.Type IDataContextType.DataContextType
        {
            get
            {
                return typeof(PortableAccountDialogModel);
            }
        }


        /// <summary>
        /// A struct, so the properties below return copies, but its members are references to scene
        /// objects, so setting Label.text or Input.text through a copy still changes the shown UI.
        /// </summary>
        [System.Serializable]
        private struct PortableAccountField
        {
            [SerializeField]
            GameObject _group;

            [SerializeField]
            Text _label;

            [SerializeField]
            InputField _input;

            public GameObject Group
            {
                get { return _group; }
                set { _group = value; }
            }

            public Text Label
            {
                get { return _label; }
                set { _label = value; }
            }

            public InputField Input
            {
                get { return _input; }
                set { _input = value; }
            }
        }

        /// <summary>
        /// Index 0 of _footerButtons is the negative button and index 1 the positive one, so the
        /// serialized list must be ordered to match.
        /// </summary>
        private CommonButton NegativeButton
        {
            get { return _footerButtons[0]; }
        }

        private CommonButton PositiveButton
        {
            get { return _footerButtons[1]; }
        }

        /// <summary>
        /// The serialized _fields list must hold the ID, password and confirmation fields at
        /// indexes 0, 1 and 2.
        /// </summary>
        private PortableAccountField IdField
        {
            get { return _fields[0]; }
        }

        private PortableAccountField PasswordField
        {
            get { return _fields[1]; }
        }

        private PortableAccountField ConfirmationPasswordField
        {
            get { return _fields[2]; }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.PotableAccount;
            IdField.Label.text = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.AccountId;
            PasswordField.Label.text = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.Password;
            ConfirmationPasswordField.Label.text = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.PasswordConfirmation;
            _accountHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.SelectWorldToLogin;
            // The count placed in this note is the same constant that caps the login history list
            // in OnDataInitialized.
            _accountNoteText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.YouCanSelectOneAccountPerWorldWillBeSavedTimesInTotalFormat, ViewConstants.PortableAccountHistoryDisplayMax);
            NegativeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Cancel;

            // This limit matches the upper bound that ConfirmId checks; the lower bound is only
            // enforced at validation.
            IdField.Input.characterLimit = ViewConstants.PortableAccountIdCharacterUpperLimit;
            IdField.Input.placeholder.GetComponent<Text>().text = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.EnterAccountId;
            IdField.Input.text = string.Empty;
            IdField.Input.contentType = InputField.ContentType.Alphanumeric;

            PasswordField.Input.characterLimit = ViewConstants.PortableAccountPasswordCharacterUpperLimit;
            PasswordField.Input.placeholder.GetComponent<Text>().text = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.EnterPassword;
            PasswordField.Input.text = string.Empty;
            PasswordField.Input.contentType = InputField.ContentType.Alphanumeric;

            ConfirmationPasswordField.Input.characterLimit = ViewConstants.PortableAccountPasswordCharacterUpperLimit;
            ConfirmationPasswordField.Input.placeholder.GetComponent<Text>().text = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.ReenterPassword;
            ConfirmationPasswordField.Input.text = string.Empty;
            ConfirmationPasswordField.Input.contentType = InputField.ContentType.Alphanumeric;

            // An empty message means the input passed; in every mode the result is built from both
            // the ID and password inputs, including one whose group is hidden.
            this.Disposables.Add(PositiveButton.Click.Subscribe(a =>
            {

                var message = this.GetValidationMessage(this.ViewModel.DialogType);
                if (!string.IsNullOrEmpty(message))
                {
                    this.GetDialogGroup().ShowWarningMessageAsync(message);
                }
                else
                {
                    this.Close(new PortableAccountDialogResultAccount()
                    {
                        Account = new Belsavio.DataModels.PortableAccount(IdField.Input.text, PasswordField.Input.text),
                    });
                }
            }));

            // Choosing a history entry closes at once with that entry's data, without any
            // validation.
            this.Disposables.Add(_accountListView.ItemClicked.Subscribe<PortableAccountHistoryContentModel>(x =>
            {
                this.Close(new PortableAccountDialogResultHistory()
                {
                    History = x.Data,
                });
            }));

            // Cancel closes with no result object.
            this.Disposables.Add(NegativeButton.Click.Subscribe(_ => { this.Close(); }));
        }

        /// <summary>
        /// Login performs no checks, Id checks only the ID, Password checks only the password and
        /// its confirmation, and Register checks the ID, then the password, then that the two
        /// differ; the first failing message is returned, or an empty string if all pass.
        /// </summary>
        private string GetValidationMessage(PortableAccountDialogModel.PortableAccountDialogType type)
        {
            switch (type)
            {
                case PortableAccountDialogModel.PortableAccountDialogType.Login:
                    // （なし）
                    break;

                case PortableAccountDialogModel.PortableAccountDialogType.Register:
                    {
                        string message = string.Empty;

                        if (!ConfirmId(out message))
                        {
                            return message;
                        }

                        if (!ConfirmPassword(out message))
                        {
                            return message;
                        }

                        // Compared only after both have passed their own checks, so this message
                        // appears only for otherwise valid input.
                        if (IdField.Input.text == PasswordField.Input.text)
                        {
                            return I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.IdAndPasswordCannotBeTheSameString;
                        }

                        break;
                    }

                case PortableAccountDialogModel.PortableAccountDialogType.Id:
                    {
                        string message = string.Empty;

                        if (!ConfirmId(out message))
                        {
                            return message;
                        }

                        break;
                    }

                case PortableAccountDialogModel.PortableAccountDialogType.Password:
                    {
                        string message = string.Empty;

                        if (!ConfirmPassword(out message))
                        {
                            return message;
                        }

                        break;
                    }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns true with an empty message when the ID passes; the character check runs first,
        /// so an ID with a space gets the characters message even if its length is also wrong.
        /// </summary>
        private bool ConfirmId(out string message)
        {
            string portableAccountId = IdField.Input.text;

            message = string.Empty;

            if (!IdPattern.IsMatch(portableAccountId))
            {
                message = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.ThereAreCharactersThatCannotBeIncludedInId;

            }
            else if (portableAccountId.Length < ViewConstants.PortableAccountIdCharacterLowerLimit
                || portableAccountId.Length > ViewConstants.PortableAccountIdCharacterUpperLimit)
            {
                message = string.Format(I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.IdMustBeCharactersLongFormat, ViewConstants.PortableAccountIdCharacterLowerLimit, ViewConstants.PortableAccountIdCharacterUpperLimit);
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure: allowed characters, length,
        /// presence of a digit, a lowercase and an uppercase letter, then a match with the
        /// confirmation field.
        /// </summary>
        private bool ConfirmPassword(out string message)
        {
            string password = PasswordField.Input.text;

            message = string.Empty;

            // For example "abc123" of valid length passes the first two checks but fails the
            // mixed-case check because it has no uppercase letter, so the mismatch with the
            // confirmation is not reported yet.
            if (!PasswordPattern.IsMatch(password))
            {
                message = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.ThereAreCharactersThatCannotBeIncludedInPassword;

            }
            else if (password.Length < ViewConstants.PortableAccountPasswordCharacterLowerLimit
                || password.Length > ViewConstants.PortableAccountPasswordCharacterUpperLimit)
            {
                message = string.Format(I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.PasswordMustBeCharactersLongFormat, ViewConstants.PortableAccountPasswordCharacterLowerLimit, ViewConstants.PortableAccountPasswordCharacterUpperLimit);

            }
            else if (!PasswordPatternDigit.IsMatch(password)
                || !PasswordPatternLowerLatin.IsMatch(password)
                || !PasswordPatternUpperLatin.IsMatch(password))
            {
                message = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.PasswordMustIncludeAllDigitLowercaseUppercase;
            }
            else if (password != ConfirmationPasswordField.Input.text)
            {
                // Only reached when the password itself is valid, so a mismatch is reported last.
                message = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.EnteredPasswordDoesNotMatch;
            }

            return string.IsNullOrEmpty(message);
        }

        /// <summary>
        /// Shows or hides field groups and sets the positive button label by mode; groups not
        /// touched in a case keep whatever active state they already had.
        /// </summary>
        private void OnDataInitialized(PortableAccountDialogModel data)
        {
            switch (data.DialogType)
            {
                case PortableAccountDialogModel.PortableAccountDialogType.Login:
                    ConfirmationPasswordField.Group.SetActive(false);
                    // The history group is shown only when there is at least one entry, and the
                    // list gets at most PortableAccountHistoryDisplayMax of them, taken from the
                    // start of the array.
                    _accountListGroup.SetActive(data.ClientLoginHistories.Length > 0);
                    _accountListView.DataContext = data.ClientLoginHistories.Take(ViewConstants.PortableAccountHistoryDisplayMax).ToArray();
                    PositiveButton.Label = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.Login;
                    break;

                case PortableAccountDialogModel.PortableAccountDialogType.Register:
                    ConfirmationPasswordField.Group.SetActive(true);
                    _accountListGroup.SetActive(false);
                    PositiveButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Registration;
                    break;

                case PortableAccountDialogModel.PortableAccountDialogType.Id:
                    IdField.Label.text = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.NewAccountId;
                    // Changing the ID needs only the ID input, so both password groups are hidden.
                    PasswordField.Group.SetActive(false);
                    _accountListGroup.SetActive(false);
                    ConfirmationPasswordField.Group.SetActive(false);
                    PositiveButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Change;
                    break;

                case PortableAccountDialogModel.PortableAccountDialogType.Password:
                    PasswordField.Label.text = I2.Loc.ScriptLocalization.TermDefinition_PortableAccountDialog.NewPassword;
                    // Changing the password hides the ID group but shows the confirmation, which
                    // ConfirmPassword compares against.
                    IdField.Group.SetActive(false);
                    _accountListGroup.SetActive(false);
                    ConfirmationPasswordField.Group.SetActive(true);
                    PositiveButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Change;
                    break;
            }
        }

        /// <summary>
        /// A direct cast: null when no data context is set, and an InvalidCastException if it holds
        /// another type.
        /// </summary>
        public PortableAccountDialogModel ViewModel { get { return (PortableAccountDialogModel)DataContext; } }

        /// <summary>
        /// A null source is ignored without change; a source of another type throws before
        /// base.SetData runs, so the base never receives it.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
            {
                return;
            }

            var data = source as PortableAccountDialogModel;

            if (data == null)
            {
                throw new System.InvalidCastException(source.GetType().ToString() + " can't cast " + typeof(PortableAccountDialogModel).ToString());
            }

            base.SetData(source);

            // Calls the private overload, which applies the mode-specific layout for this model.
            this.SetData(data);
        }

        private void SetData(PortableAccountDialogModel data)
        {
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = this.DataContext as PortableAccountDialogModel;

            if (viewModel == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var viewModel = this.DataContext as PortableAccountDialogModel;

            if (viewModel == null)
            {
                return;
            }
        }
    }
}
