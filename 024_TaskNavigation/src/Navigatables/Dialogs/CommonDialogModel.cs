using System.Collections.Generic;
using UnityEngine;

namespace TaskNavigation.Navigatables.Dialogs
{
    /// <summary>
    /// The buttons of a common dialog, as its view lays them out.
    /// </summary>
    public enum CommonDialogMode
    {
        Semimodal,
        Ok,
        OkOnly,
        Positive,
        Confirmation,
        Warning,
        YesNo,
        Confirm,
        YesOnly,
        YesAndNo,
        Yes,
        YesOrNo,
        UseButton,
        CommonConfirmationBack,
        OkCancel,
    }

    /// <summary>
    /// Where a dialog is put (Parent, else its group's panel), and whether it may not be closed from outside and
    /// belongs to the main modal layer.
    /// </summary>
    public struct DialogCreationOptions
    {
        public DialogCreationOptions(GameObject parent, bool canNotClose = false, bool mainModal = false)
        {
            Parent = parent;
            CanNotClose = canNotClose;
            IsMainModal = mainModal;
        }

        public GameObject Parent { get; set; }
        public bool CanNotClose { get; set; }
        public bool IsMainModal { get; set; }

        public static DialogCreationOptions MainModal => new DialogCreationOptions(null, false, true);
        public static DialogCreationOptions MainModalWithCanNotClose => new DialogCreationOptions(null, true, true);

        /// <summary>
        /// How many results the dialog may give at most.
        /// </summary>
        public int ResultCounterMax { get; set; }
    }

    public interface ICommonDialogModelBase
    {
        string Title { get; }
        string Description { get; }
        CommonDialogMode Mode { get; }
        IEnumerable<string> ButtonLabels { get; }
        TextAlignment Alignment { get; }
    }

    /// <summary>
    /// A message dialog's title, text, buttons and their labels; it closes with true for its positive button.
    /// </summary>
    public class CommonDialogModelBase : ICommonDialogModelBase
    {
        public CommonDialogModelBase(string title, string description, CommonDialogMode mode, IEnumerable<string> buttonLabels, TextAlignment alignment)
        {
            Title = title;
            Description = description;
            Mode = mode;
            ButtonLabels = buttonLabels;
            Alignment = alignment;
        }

        public string Title { get; }
        public string Description { get; }
        public CommonDialogMode Mode { get; }
        public IEnumerable<string> ButtonLabels { get; }
        public TextAlignment Alignment { get; }
    }

    public class CommonDialogModel : CommonDialogModelBase
    {
        public CommonDialogModel(string title, string description, CommonDialogMode mode, IEnumerable<string> buttonLabels, TextAlignment alignment = TextAlignment.Left)
            : base(title, description, mode, buttonLabels, alignment) { }
    }
}
