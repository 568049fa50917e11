using System;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;

namespace TaskNavigation.Navigatables.Dialogs
{
    /// <summary>
    /// The view of a message dialog (ICommonDialogModelBase): its title and text; its positive button closes it with
    /// true, its negative and close buttons with false. Subclasses give the buttons' texts (shown on the button's
    /// Text) and format them and the title.
    /// </summary>
    public abstract class CommonDialogBase : ResultDialogBase<bool>
    {
        [SerializeField] Text _titleText;
        [SerializeField] Text _descriptionText;
        [SerializeField] CommonView _closeButton;
        [SerializeField] CommonView _negativeButton;
        [SerializeField] CommonView _positiveButton;

        public CommonView CloseButton => _closeButton;
        public CommonView NegativeButton => _negativeButton;
        public CommonView PositiveButton => _positiveButton;

        protected abstract string CloseButtonText { get; }
        protected abstract string NegativeButtonText { get; }
        protected abstract string PositiveButtonText { get; }

        protected virtual string FormatButtonText(string text) => text;

        protected virtual string FormatTitleText(string text) => text;

        protected void OnDataContextChangedInternal(ICommonDialogModelBase model)
        {
            if (model == null) return;
            _titleText.text = FormatTitleText(model.Title ?? string.Empty);
            _descriptionText.text = model.Description;
            SetText(_positiveButton, PositiveButtonText);
            SetText(_negativeButton, NegativeButtonText);
            SetText(_closeButton, CloseButtonText);
            DataContextDisposables.Add(_positiveButton.Click.Subscribe(_ => Close(true)));
            DataContextDisposables.Add(_negativeButton.Click.Subscribe(_ => Close(false)));
            DataContextDisposables.Add(_closeButton.Click.Subscribe(_ => Close(false)));
        }

        void SetText(CommonView button, string text)
        {
            var label = button.GetComponentInChildren<Text>(true);
            if (label != null) label.text = FormatButtonText(text);
        }
    }

    /// <summary>
    /// The message dialog of a CommonDialogModel.
    /// </summary>
    [DataContextType(typeof(CommonDialogModel))]
    public abstract class CommonDialog : CommonDialogBase
    {
        protected override void StartInternal()
        {
            base.StartInternal();
            DataContextChanged.Subscribe(dc => OnDataContextChangedInternal(dc as ICommonDialogModelBase));
            OnDataContextChangedInternal(DataContext as ICommonDialogModelBase);
        }
    }
}
