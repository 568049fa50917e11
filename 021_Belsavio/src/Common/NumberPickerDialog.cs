/*
 * Shows a picker dialog for a whole number from 0 up to the model's maximum, and returns it as the
 * int result when OK is pressed. SetData checks that the source is a NumberPickerDialogModel and
 * passes it to the base. It then calls OnDataInitialized, which fills in the labels and the slider
 * range and subscribes the step buttons, the text field and the slider. Every value change goes
 * through SetValue, which keeps the field, the slider and _currentValue in step. OnInitialized
 * wires the footer buttons: cancel closes with no result, and OK closes with the slider's value.
 */
using WelneLio;
using WelneLio.Support;
using WelneLio.Support.Unity;
using WelneLio.UI.Controls;
using System;
using System.Collections.Generic;
using System.Threading;
using TaskNavigation.Navigatables.Dialogs;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common
{
    /// <summary>
    /// 数値を選択するダイアログ。
    /// </summary>
    [DataContextType(typeof(NumberPickerDialogModel))]
    public class NumberPickerDialog : ResultDialogBase<int>, IDataContextType
    {
        [SerializeField]
        private Text _titleText = null;

        [SerializeField]
        private InputField _numberInputField = null;

        [SerializeField]
        private Text _numberMaxText = null;

        [SerializeField]
        private Slider _numberSlider = null;

        [SerializeField]
        private CommonButton _decreaseButton = null;

        [SerializeField]
        private CommonButton _increaseButton = null;

        [SerializeField]
        private List<CommonButton> _footerButtons = null;

        /// <summary>
        /// Holds the last value given to SetValue; the step buttons count from this value, not from
        /// the slider or the text.
        /// </summary>
        private long _currentValue = 0;

        Type IDataContextType.DataContextType => typeof(NumberPickerDialogModel);

        /// <summary>
        /// The footer list is read by position: index 0 is cancel and index 1 is OK, so it needs at
        /// least two entries in that order.
        /// </summary>
        private CommonButton CancelButton => _footerButtons[0];
        private CommonButton CombineButton => _footerButtons[1];

        #region override IDataBindable

        protected override void OnInitialized(CancellationToken ct)
        {
            // キャンセル
            {
                CancelButton.Sound = SoundEffectNames.Cancel;
                CancelButton.Click.Subscribe(_ => Close());
            }

            // OK
            {
                CombineButton.Sound = SoundEffectNames.Ok;
                // The result is read from the slider, not from _currentValue; the cast drops any
                // fractional part of the float.
                CombineButton.Click.Subscribe(_ => Close((int)_numberSlider.value));
            }
        }

        private void OnDataInitialized(NumberPickerDialogModel data)
        {
            _titleText.text = data.Title;
            CancelButton.Label = data.CancelButtonName;
            CombineButton.Label = data.OkButtonName;
            _numberSlider.maxValue = data.MaxValue;
            _numberMaxText.text = "/ " + data.MaxValue.ToString();
            SetValue(data.Value);

            _decreaseButton.Sound = SoundEffectNames.Nil;
            _increaseButton.Sound = SoundEffectNames.Nil;

            // These handlers are added to DataContextDisposables. Decrease stops at 0 and increase
            // stops at MaxValue, so at 5 with a maximum of 5, increase sets 5 again. Text entry is
            // parsed with 0 passed as the fallback argument.
            Extensions仮.Add(DataContextDisposables,
                _decreaseButton.Click.Subscribe(_ => SetValue(Math.Max(0, _currentValue - 1))),
                _increaseButton.Click.Subscribe(_ => SetValue(Math.Min(data.MaxValue, _currentValue + 1))),
                _numberInputField.onEndEdit.AsObservable().Subscribe(s => SetValue(_numberInputField.ParseInt(0))),
                _numberSlider.onValueChanged.AsObservable().Subscribe(v => SetValue((int)v)));
        }

        /// <summary>
        /// Setting the slider raises onValueChanged, which calls SetValue again. Unity only raises
        /// it when the clamped value changes, so the loop stops. With a maximum of 10, typing 15
        /// clamps the slider to 10, and that calls SetValue(10).
        /// </summary>
        private void SetValue(long value)
        {
            _currentValue = value;
            _numberInputField.text = value.ToString();
            _numberSlider.value = value;

            // OK can be pressed only for positive values, so 0 cannot be confirmed.
            CombineButton.Interactable = value > 0;
        }

        #endregion

        /// <summary>ビューモデル</summary>
        public NumberPickerDialogModel ViewModel => (NumberPickerDialogModel)DataContext;

        protected override void SetData(object source)
        {
            // The Unity null check also returns when this component has been destroyed, so nothing
            // is bound.
            if (source == null || this == null)
            {
                return;
            }

            var viewModel = source as NumberPickerDialogModel;

            if (viewModel == null)
            {
                throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Common.NumberPickerDialogModel");
            }

            // The base takes the source before the typed overload builds the view from it.
            base.SetData(source);
            SetData(viewModel);
        }

        private void SetData(NumberPickerDialogModel data)
        {
            OnDataInitialized(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var viewModel = DataContext as NumberPickerDialogModel;
            if (viewModel == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var viewModel = DataContext as NumberPickerDialogModel;
            if (viewModel == null)
            {
                return;
            }
        }
    }

    /// <summary>
    /// NumberPickerDialogのビューモデル。
    /// </summary>
    public class NumberPickerDialogModel
    {
        public NumberPickerDialogModel(long maxValue, long value, string title, string cancelButtonName, string okButtonName)
        {
            MaxValue = maxValue;
            Value = value;
            Title = title;
            CancelButtonName = cancelButtonName;
            OkButtonName = okButtonName;
        }

        /// <summary>最大値</summary>
        public long MaxValue { get; private set; }

        /// <summary>初期値</summary>        
        public long Value { get; private set; }

        /// <summary>ダイアログタイトル</summary>        
        public string Title { get; private set; }

        /// <summary>キャンセルボタン名</summary>        
        public string CancelButtonName { get; private set; }

        /// <summary>最終確認ボタン名</summary>        
        public string OkButtonName { get; private set; }
    }
}
