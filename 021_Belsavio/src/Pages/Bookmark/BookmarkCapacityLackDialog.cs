/*
 * A modal dialog shown from the bookmark edit dialog when a new bookmark would exceed capacity,
 * offering extend, remove or close and ending with a BookmarkCapacityDialogMenuResult.
 * StartInternal fills the localized texts, wires each button to close with its result, presets
 * Close as the result, and then calls OnStart. OnStart keeps the extend group's visibility in step
 * with the model's CanExtend on three paths: a data context change, a "CanExtend" change
 * notification, and one direct call at start. The model takes CanExtend from an InventoryCapacity
 * once, in its constructor.
 */
using System;
using System.ComponentModel;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using GeneratedCommon.Data;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;
using TaskNavigation.Navigatables.Dialogs;

#pragma warning disable 0219, 0414

namespace Belsavio.Pages.Bookmark
{

    [DataContextType(typeof(BookmarkCapacityLackDialogModel))]
    public class BookmarkCapacityLackDialog : ResultDialogBase<BookmarkCapacityDialogMenuResult>, IDataContextType
    {

        [SerializeField] private Text _titleText;
        
        [SerializeField] private Text _descriptionText;

        [SerializeField] private GameObject _extendGroup;

        [SerializeField] private Text _extendText;

        [SerializeField] private CommonButton _extendButton;

        [SerializeField] private Text _removeText;

        [SerializeField] private CommonButton _removeButton;
        
        [SerializeField] private CommonButton _closeButton;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof (BookmarkCapacityLackDialogModel); }
        }

        public BookmarkCapacityLackDialogModel ViewModel
        {
            get { return (BookmarkCapacityLackDialogModel) DataContext; }
        }

        /// <summary>
        /// Runs last in StartInternal, so the buttons and labels are set before the extend group is
        /// first shown or hidden.
        /// </summary>
        void OnStart()
        {
            /* DataContextRootであるのでのDataContextの変更は監視する必要がある */
            DataContextChanged.Subscribe(dc =>
            {
                // Comparing with == true treats a null ViewModel as false, so the extend group is
                // hidden until a model is bound.
                SetCanExtend(ViewModel?.CanExtend == true);
            });

            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    // This string must match the name in CanExtendProperty, or changes to
                    // CanExtend never reach the view.
                    case "CanExtend":
                        SetCanExtend(ViewModel?.CanExtend == true);
                        break;
                }
            });
            
            // Applies the current value once, for a data context that is already in place before
            // the subscriptions above are made.
            SetCanExtend(ViewModel?.CanExtend == true);
        }

        protected override void StartInternal ()
        {
            base.StartInternal();
            _titleText.text = ScriptLocalization.TermDefinition.TitleForBookmarkCapacity;
            _descriptionText.text = ScriptLocalization.TermDefinition.BookmarkFull;
            _extendText.text = ScriptLocalization.TermDefinition.BookmarkCapacityExtend;
            _extendButton.Label = ScriptLocalization.TermDefinition.Extend;
            _removeText.text = ScriptLocalization.TermDefinition.BookmarkRemoving;
            _removeButton.Label = ScriptLocalization.TermDefinition.RemoveBookmark;
            _closeButton.Label = ScriptLocalization.TermDefinition.Close;
            // Extend and Remove close with an explicit result, but the close button calls Close()
            // with no argument and relies on the Result preset below.
            _extendButton.Click.Subscribe(_ => Close(BookmarkCapacityDialogMenuResult.Extend));
            _removeButton.Click.Subscribe(_ => Close(BookmarkCapacityDialogMenuResult.Remove));
            _closeButton.Sound = SoundEffectNames.Cancel;
            // The default outcome: unless Extend or Remove passes its own value, the dialog ends
            // with Close.
            Result = BookmarkCapacityDialogMenuResult.Close;
            _closeButton.Click.Subscribe(_ => Close());
            OnStart();
        }

        void SetCanExtend(bool value)
        {
            _extendGroup.SetActive(value);
        }

    }

    public class BookmarkCapacityLackDialogModel : BindableBase
    {
        /// <summary>
        /// One cached event-args instance is reused for every CanExtend notification instead of
        /// allocating one per change.
        /// </summary>
        static readonly PropertyChangedEventArgs CanExtendProperty = new PropertyChangedEventArgs("CanExtend");

        struct NotifyRecord
        {
            public bool CanExtend;
        }

        NotifyRecord _value;

        /// <summary>
        /// Copies capacity.CanExtend when the model is built, so later changes to that capacity are
        /// not seen unless CanExtend is set again.
        /// </summary>
        public BookmarkCapacityLackDialogModel(InventoryCapacity capacity)
        {
            CanExtend = capacity.CanExtend;
        }

        public bool CanExtend
        {
            get { return _value.CanExtend; }
            set { SetProperty(ref _value.CanExtend, value, CanExtendProperty); }
        }
    }
}
