/*
 * A dialog that adds a bookmark at a given position, or renames and retypes an existing one when
 * the model has an Id. On start or on a data context change, the view wires the Add and Cancel
 * buttons to the model, fills the type list with three entries, and shows the name and a
 * confirmation text built from the position. Add runs a coroutine that opens
 * BookmarkCapacityLackDialog and stops when a new bookmark would exceed capacity. Otherwise it
 * saves through the model and closes. BookmarkEditDialogModel holds the edited values and forwards
 * the capacity checks and save calls to a BookmarkModel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;
using TaskNavigation.Navigatables.Dialogs;

#pragma warning disable 0219, 0414

namespace Belsavio.Pages.Bookmark
{
    
    [DataContextType(typeof(BookmarkEditDialogModel))]
    public class BookmarkEditDialog : DialogBase, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IBookmarkNavigatorUser, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
    {
        [SerializeField] private Text _titleText;
        [SerializeField] private Text _descriptionText;
        [SerializeField] private Text _nameHeaderText;

        [SerializeField] private InputField _nameInputField;

        [SerializeField] private Text _typeHeaderText;
        
        [SerializeField] private ListView _typeListView;

        [SerializeField] private List<CommonButton> _footerButtons;
        
        System.Type IDataContextType.DataContextType
        {
            get { return typeof (BookmarkEditDialogModel); }
        }

        public BookmarkEditDialogModel ViewModel
        {
            get { return (BookmarkEditDialogModel) DataContext; }
        }

        /// <summary>
        /// Called at the end of StartInternal, after the labels and the character limit are set.
        /// </summary>
        void OnStart()
        {
            /* DataContextRootであるのでのDataContextの変更は監視する必要がある */
            DataContextChanged.Subscribe(dc =>
            {
                SetBindingThis(ViewModel);
                SetName(ViewModel?.Name);
                SetPosition(ViewModel?.Position);
            });
            SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Name":
                        SetName(ViewModel?.Name);
                        break;
                    case "Position":
                        SetPosition(ViewModel?.Position);
                        break;
                }
            });
            // Binds a model that is already present when StartInternal runs.
            SetBindingThis(ViewModel);
            SetName(ViewModel?.Name);
            SetPosition(ViewModel?.Position);
        }

        /// <summary>
        /// _footerButtons must list Cancel at index 0 and Add at index 1.
        /// </summary>
        CommonButton CancelButton { get { return _footerButtons[0]; } }

        CommonButton AddButton { get { return _footerButtons[1]; } }
        
        protected override void StartInternal ()
        {
            base.StartInternal();
            _titleText.text = ScriptLocalization.TermDefinition.Bookmark;
            _nameHeaderText.text = ScriptLocalization.TermDefinition.BookmarkName;
            _typeHeaderText.text = ScriptLocalization.TermDefinition.BookmarkType;
            CancelButton.Label = ScriptLocalization.TermDefinition.Cancel;
            CancelButton.Sound = SoundEffectNames.Cancel;
            AddButton.Label = ScriptLocalization.TermDefinition.AddBookmark;
            _nameInputField.characterLimit = ViewConstants.BookmarkNameCharacterLimit;
            OnStart();
        }

        void SetBindingThis(BookmarkEditDialogModel value)
        {
            // With no model, the buttons stay unwired and the type list keeps its previous items.
            if (value == null) return;
            // The handlers capture this value, so a click acts on the model bound at subscription
            // time, and the subscription is kept in DataContextDisposables.
            DataContextDisposables.Add(AddButton.Click.Subscribe(_ => AddBookmarkAsync(value).FireAndForget()));
            DataContextDisposables.Add(CancelButton.Click.Subscribe(_ => Close()));
            // ToArray gives the list a fixed array of three entries; the flag is true only for the
            // current type, for example Hostile gives false, true, false.
            _typeListView.ItemsSource = CreateBookmarkTypeContentModel(value.Type).ToArray();
        }

        IEnumerable<BookmarkTypeContentModel> CreateBookmarkTypeContentModel(BookmarkType currentType)
        {            
            yield return new BookmarkTypeContentModel(BookmarkType.Friendly, currentType == BookmarkType.Friendly);
            yield return new BookmarkTypeContentModel(BookmarkType.Hostile, currentType == BookmarkType.Hostile);
            yield return new BookmarkTypeContentModel(BookmarkType.Favorite, currentType == BookmarkType.Favorite);
        }

        void SetName(string value)
        {
            // A null name leaves whatever text is already in the input field.
            if (value == null) return;
            _nameInputField.text = value;
        }

        void SetPosition(GlobalPosition value)
        {
            if (value == null) return;
            // The position is formatted and placed into the localized confirmation format string.
            _descriptionText.text = string.Format(ScriptLocalization.TermDefinition.ConfirmAddBookmarkFormat, value.Format());
        }

        Task AddBookmarkAsync(BookmarkEditDialogModel model)
        {
            // The navigation token is passed so that the save or the capacity dialog is cancelled
            // along with navigation.
            return TaskHelper.StartCoroutine(AddBookmarkIterator(model, this.GetNavigationToken()), null);
        }

        IEnumerator AddBookmarkIterator(BookmarkEditDialogModel model, CancellationToken ct)
        {
            // The capacity check applies only to new bookmarks (no Id); editing an existing one
            // never opens the capacity dialog.
            if (!model.Id.HasValue && model.IsCapacityLack)
            {
                yield return ShowConfirmBookmarkCapacityIterator(model.BookmarkCapacity, ct);
                // Ends without saving or calling Close, so this dialog stays open after the
                // capacity dialog finishes, and the result of that dialog is not read here.
                yield break;
            }
            // SelectedItem is expected to be one of the three entries set in SetBindingThis.
            var selected = (BookmarkTypeContentModel) _typeListView.SelectedItem;
            if (model.Id.HasValue)
            {
                // The name comes from the input field as typed, not from the model's Name
                // property.
                yield return model.UpdateBookmarkAsync(_nameInputField.text, selected.Type);
            }
            else
            {
                yield return model.AddBookmarkAsync(_nameInputField.text, selected.Type);
            }
            // Runs only after the update or add step yielded above.
            Close();
        }

        IEnumerator ShowConfirmBookmarkCapacityIterator(InventoryCapacity capacity, CancellationToken ct)
        {
            var viewModel = new BookmarkCapacityLackDialogModel(capacity);
            // Built from the model's current capacity and shown modally in this dialog's group.
            var task = this.GetDialogGroup().ShowModalDialogAsync(viewModel, ct);
            yield return task;
        }

    }

    /// <summary>
    /// Id being null marks a new bookmark. Name, Position and Type are change-notifying, and
    /// capacity and saving go through _model.
    /// </summary>
    public class BookmarkEditDialogModel : DisposeOnDetachingBindableBase
    {
        static readonly PropertyChangedEventArgs NameProperty = new PropertyChangedEventArgs("Name");
        static readonly PropertyChangedEventArgs PositionProperty = new PropertyChangedEventArgs("Position");
        static readonly PropertyChangedEventArgs TypeProperty = new PropertyChangedEventArgs("Type");

        struct NotifyRecord
        {
            public string Name;
            public GlobalPosition Position;
            public BookmarkType Type;
        }

        NotifyRecord _value;
        Belsavio.Models.BookmarkModel _model;
        
        public BookmarkEditDialogModel(Belsavio.Models.BookmarkModel model, int? id, string name, GlobalPosition position, BookmarkType type)
        {
            _model = model;
            this.Id = id;
            Name = name;
            Position = position;
            Type = type;
        }

        public string Name
        {
            get { return _value.Name; }
            set { SetProperty(ref _value.Name, value, NameProperty); }
        }

        public GlobalPosition Position
        {
            get { return _value.Position; }
            set { SetProperty(ref _value.Position, value, PositionProperty); }
        }

        public BookmarkType Type
        {
            get { return _value.Type; }
            set { SetProperty(ref _value.Type, value, TypeProperty); }
        }

        public bool IsCapacityLack
        {
            // Read from _model on every access rather than cached, so each Add click checks the
            // current state.
            get { return _model.IsCapacityLack; }
        }

        public InventoryCapacity BookmarkCapacity
        {
            // Returns the Item of the model's BookmarkCapacity, which is handed to the capacity
            // dialog.
            get { return _model.BookmarkCapacity.Item; }
        }

        public int? Id { get; private set; }

        public Task UpdateBookmarkAsync(string name, BookmarkType type)
        {
            // Id.Value throws when Id is null; the dialog calls this method only when Id.HasValue
            // is true.
            return _model.UpdateBookmarkAsync(Id.Value, name, type);
        }

        public Task AddBookmarkAsync(string name, BookmarkType type)
        {
            // Uses the stored Position, which the dialog never changes; only the name and type
            // come from the arguments.
            return _model.AddBookmarkAsync(name, type, Position);
        }
    }
}
