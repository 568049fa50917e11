/*
 * Holds the settings a CommonInputField binds to. Only Text notifies listeners when set, through
 * SetProperty; the rest are plain properties read when the data context is applied, and Validator
 * is read on each edit.
 */
using System;
using GeneratedCommon.Data;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio
{
    public class CommonInputFieldViewModel : BindableBase
    {
        private string _text = string.Empty;

        public string Text
        {
            get { return _text; }
            set { SetProperty(ref _text, value, "Text"); }
        }

        public string DefaultValue { get; set; }

        public InputField.InputType InputType { get; set; }

        public TouchScreenKeyboardType KeyboardType { get; set; }

        public InputField.CharacterValidation ValidationType { get; set; }

        public Func<string, string> Validator { get; set; }
    }
}
