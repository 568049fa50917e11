/*
 * Extends the common dialog model with a default for the suppress checkbox and a way to record
 * that the dialog should be suppressed. The text alignment passed to the base is always left.
 */
using System.Collections.Generic;
using Belsavio.DataModels;
using Belsavio.Models;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine;

namespace Belsavio.Common
{
    public class CommonSuppressibleDialogModel : CommonDialogModelBase
    {
        OptionModel                  _option;
        DialogSuppressionTarget      _dialogSuppressionTarget;

        public CommonSuppressibleDialogModel(OptionModel option, DialogSuppressionTarget tgt, string title, string description, CommonDialogMode mode, IEnumerable<string> buttonLabels, bool defaultCheckbox)
            : base(title, description, mode, buttonLabels, TextAlignment.Left)
        {
            _option                 = option;
            _dialogSuppressionTarget = tgt;
            this.DefaultCheckbox    = defaultCheckbox;
        }

        public bool DefaultCheckbox { get; private set; }

        #region Methods

        /// <summary>
        /// Marks the target as suppressed with true and then saves the client config; nothing here
        /// clears the flag again.
        /// </summary>
        public void SaveSuppressedDialogOption()
        {
            _option.SetSuppressedDialog(_dialogSuppressionTarget, true);
            _option.SaveClientConfig();
        }

        #endregion
    }
}
