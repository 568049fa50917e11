/*
 * Binds a Unity InputField and a submit Button to a CommonInputFieldViewModel. When a data context
 * arrives, SetData checks its type and copies the text, the placeholder default, the input type,
 * the keyboard type and the character validation into the field. Afterwards, OnPropertyChanged
 * copies view values to the model and SourcePropertyChanged copies model values to the view, each
 * matched by property name. Typed text passes through the model's Validator, which is read fresh
 * on each change. A button click emits the current text on Submit unless it equals the default.
 */
using System;
using System.Reactive.Subjects;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Triggers;

namespace Belsavio
{
    [DataContextType(typeof(CommonInputFieldViewModel))]
    public class CommonInputField : CommonView, IDataContextType
    {
        [SerializeField] private InputField _inputField;
        [SerializeField] private Button _button;

        /// <summary>
        /// Holds the same string shown as the placeholder, and OnSubmit compares against it so that
        /// submitting the unchanged default emits nothing.
        /// </summary>
        private string _defaultValue;

        private Subject<string> _submit = new Subject<string>();

        Type IDataContextType.DataContextType { get { return typeof(CommonInputFieldViewModel); } }

        public IObservable<string> Submit { get { return _submit; } }
        public IObservable<string> OnEndEdit { get { return _inputField.OnEndEditAsObservable(); } }

        protected override void StartInternal()
        {
            _inputField.onValueChanged.AddListener(OnValueChanged);
            _button.onClick.AddListener(() => { OnSubmit(_inputField.text); });
        }

        private void OnValueChanged(string s)
        {
            // An empty string skips validation, so clearing the field never goes through the
            // Validator.
            if (string.IsNullOrEmpty(s))
                return;

            Validate(s);
        }

        private void OnSubmit(string s)
        {
            // The button passes the field text. For example, with DefaultValue "Name" and text
            // "Name" nothing is emitted, while "Nam" is emitted.
            if (s == _defaultValue)
                return;

            _submit.OnNext(_inputField.text);
        }

        private void Validate(string s)
        {
            if (ViewModel == null)
                return;

            // The validator's return value replaces the field text, so it can strip or rewrite
            // characters; a null Validator leaves input untouched.
            if (ViewModel.Validator != null)
                _inputField.text = ViewModel.Validator(s);
        }

        [BindingProperty("Text")]
        public string Text
        {
            get { return _inputField.text; }
            set { _inputField.text = value; }
        }

        [BindingProperty("DefaultValue")]
        public string DefaultValue
        {
            get { return _defaultValue; }
            // The chained assignment stores the value and also writes it into the placeholder's
            // Text component, so the placeholder must carry a UI Text.
            set { _defaultValue = _inputField.placeholder.GetComponent<Text>().text = value; }
        }

        [BindingProperty("InputType")]
        public InputField.InputType InputType
        {
            get { return _inputField.inputType; }
            set { _inputField.inputType = value; }
        }

        [BindingProperty("KeyboardType")]
        public TouchScreenKeyboardType KeyboardType
        {
            get { return _inputField.keyboardType;}
            set { _inputField.keyboardType = value; }
        }

        [BindingProperty("ValidationType")]
        public InputField.CharacterValidation ValidationType
        {
            get { return _inputField.characterValidation; }
            set { _inputField.characterValidation = value; }
        }

        public CommonInputFieldViewModel ViewModel
        {
            // A direct cast: it is null without a data context and throws if DataContext holds
            // another type.
            get { return (CommonInputFieldViewModel)DataContext; }
        }

        protected override void SetData(object source)
        {
            // Returns on null input and also when the component has been destroyed, which Unity's
            // overloaded object equality reports as equal to null.
            if (source == null || (UnityEngine.Object)this == (UnityEngine.Object)null)
                return;
            CommonInputFieldViewModel inputFieldViewModel = source as CommonInputFieldViewModel;
            if (inputFieldViewModel == null)
                throw new InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.CommonInputFieldViewModel");
            // The base receives the source first, and then the field is filled from it; the
            // Validator is not copied and is read from the model on each edit.
            base.SetData(source);
            SetData(inputFieldViewModel);
        }

        void SetData(CommonInputFieldViewModel data)
        {
            Text = data.Text;
            DefaultValue = data.DefaultValue;
            InputType = data.InputType;
            KeyboardType = data.KeyboardType;
            ValidationType = data.ValidationType;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var source = DataContext as CommonInputFieldViewModel;

            if (source == null) return;

            if (e.PropertyName == "Text")
            {
                source.Text = Text;
            }
            if (e.PropertyName == "DefaultValue")
            {
                source.DefaultValue = DefaultValue;
            }
            if (e.PropertyName == "InputType") {
                source.InputType = InputType;
            }
            if (e.PropertyName == "KeyboardType") {
                source.KeyboardType = KeyboardType;
            }
            if (e.PropertyName == "ValidationType") {
                source.ValidationType = ValidationType;
            }
        }

        /// <summary>
        /// Mirrors OnPropertyChanged in the model-to-view direction. In the shown view model only
        /// Text raises a change through SetProperty, so later edits to the other model properties
        /// do not reach this method by themselves.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var source = DataContext as CommonInputFieldViewModel;

            if (source == null) return;

            if (e.PropertyName == "Text")
            {
                Text = source.Text;
            }
            if (e.PropertyName == "DefaultValue")
            {
                DefaultValue = source.DefaultValue;
            }
            if (e.PropertyName == "InputType") {
                InputType = source.InputType;
            }
            if (e.PropertyName == "KeyboardType") {
                KeyboardType = source.KeyboardType;
            }
            if (e.PropertyName == "ValidationType") {
                ValidationType = source.ValidationType;
            }
        }
    }
}
