/*
 * A dialog for saving a map position as a bookmark with a chosen name and one of three kinds,
 * either as a new bookmark or as an update to an existing one. Its view model keeps the name,
 * position and kind with change notification, and reads capacity and saves through the bookmark
 * model it wraps. When a context is set, the dialog wires its two footer buttons, fills the name
 * field and confirmation text, and fills a list with one toggle model per kind. The add button
 * runs a coroutine that may show a capacity dialog instead of saving, and otherwise saves and
 * closes.
 */
namespace Belsavio.Common.Bookmark
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Threading;
    using UnityEngine;
    using WelneLio;
    using WelneLio.ComponentModel;
    using WelneLio.UI.Controls;
    using TaskNavigation.Navigatables.Dialogs;
    using UnityEngine.UI;
    using Belsavio.Controls;
    using Belsavio.Dialog;
    using Belsavio.ResourceModel;
    using Belsavio.Models;
    using Belsavio.DataModels;
    using System.Linq;
    using GeneratedCommon.Tasks;
    using TaskNavigation.Navigatables;

    [DataContextType(typeof(BookmarkEditDialogModel))]
    public class BookmarkEditDialog : DialogBase, IComposite, ICommonSuppressibleDialogUser, IDataContextType, IAssetConsumer, IAudioConsumer, IBookmarkNavigatorUser, IConsumableDialogUser, IDialogUser, IGoldConsumptionDialogUser
    {
        // Header.
        [SerializeField] private Text _titleText;


        [SerializeField] private Text _descriptionText;
        [SerializeField] private Text _nameHeaderText;
        [SerializeField] private InputField _nameInputField;
        [SerializeField] private Text _typeHeaderText;
        [SerializeField] private ListView _typeListView;

        // Footer.
        [SerializeField] private List<CommonButton> _footerButtons;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(BookmarkEditDialogModel); }
        }

        /// <summary>
        /// Casts DataContext, so this is null while no context is set and throws
        /// InvalidCastException if a context of another type is assigned.
        /// </summary>
        public BookmarkEditDialogModel ViewModel
        {
            get { return (BookmarkEditDialogModel)DataContext; }
        }
        
        /// <summary>
        /// Model values reach the view by three routes: on each data context change, on each
        /// property notification from the source, and once at the end for a context already set
        /// when this runs. Only Name and Position notifications refresh the view; the other listed
        /// names, and any unknown name, do nothing.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) { return; }
                // SetBindingThis runs again on every context change, and the button subscriptions
                // it makes are added to DataContextDisposables rather than kept in fields.
                SetBindingThis(this.ViewModel);
                SetName(this.ViewModel == null ? default(String) : this.ViewModel.Name);
                SetPosition(this.ViewModel == null ? default(GlobalPosition) : this.ViewModel.Position);
            });
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Name":
                        SetName(this.ViewModel == null ? default(String) : this.ViewModel.Name);
                        break;
                    case "Position":
                        SetPosition(this.ViewModel == null ? default(GlobalPosition) : this.ViewModel.Position);
                        break;
                    case "Type":
                        break;
                    case "IsCapacityLack":
                        break;
                    case "BookmarkCapacity":
                        break;
                    case "Id":
                        break;
                    default:
                        break;
                }
            });
            // Same steps as the context change handler, for a context that is already present when
            // OnStart runs.
            if (this.ViewModel != null)
            {
                SetBindingThis(this.ViewModel);
                SetName(this.ViewModel == null ? default(String) : this.ViewModel.Name);
                SetPosition(this.ViewModel == null ? default(GlobalPosition) : this.ViewModel.Position);
            }
        }

        /// <summary>
        /// Footer buttons are taken by position: index 0 is cancel and index 1 is add, so the
        /// serialized list needs at least two entries in that order.
        /// </summary>
        private CommonButton CancelButton => _footerButtons[0];
        private CommonButton AddButton => _footerButtons[1];

        /// <summary>
        /// Fixed localized labels, the cancel sound and the name length limit are set once per
        /// start; OnStart runs last, after base start and these labels.
        /// </summary>
        protected override void StartInternal()
        {
            base.StartInternal();
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition.Bookmark;
            _nameHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition.BookmarkName;
            _typeHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition.BookmarkType;
            CancelButton.Label = I2.Loc.ScriptLocalization.TermDefinition.Cancel;
            CancelButton.Sound = SoundEffectNames.Cancel;
            AddButton.Label = I2.Loc.ScriptLocalization.TermDefinition.AddBookmark;
            _nameInputField.characterLimit = ViewConstants.BookmarkNameCharacterLimit;

            this.OnStart();
        }

        private void SetBindingThis(BookmarkEditDialogModel value)
        {
            if (value == null) { return; }

            // The model is captured by the closure, so the add button saves against the model that
            // was the context when this binding ran; FireAndForget starts the save without the
            // click handler waiting on it.
            this.DataContextDisposables.Add(AddButton.Click.Subscribe(_ => AddBookmarkAsync(value).FireAndForget()));

            this.DataContextDisposables.Add(CancelButton.Click.Subscribe(_ => Close()));

            // The kind list gets a fresh array of three toggle models with the current kind
            // selected, for example a Hostile bookmark gives Favorite off, Friendly off, Hostile
            // on.
            _typeListView.DataContext = this.CreateBookmarkTypeContentModel(value.Type).ToArray();
        }

        /// <summary>
        /// Fixed display order Favorite, Friendly, Hostile; exactly one entry is marked selected when
        /// currentType is one of these.
        /// </summary>
        private IEnumerable<BookmarkTypeContentModel> CreateBookmarkTypeContentModel(BookmarkType currentType)
        {
            yield return new BookmarkTypeContentModel(BookmarkType.Favorite, currentType == BookmarkType.Favorite);
            yield return new BookmarkTypeContentModel(BookmarkType.Friendly, currentType == BookmarkType.Friendly);
            yield return new BookmarkTypeContentModel(BookmarkType.Hostile, currentType == BookmarkType.Hostile);
        }

        private void SetName(String value)
        {
            // A null name leaves the field's current text as it is instead of clearing it.
            if (value == null) { return; }
            _nameInputField.text = value;
        }

        private void SetPosition(GlobalPosition value)
        {
            if (value == null) { return; }
            // The formatted position is inserted into the localized confirmation format; a null
            // position leaves the previous description text.
            _descriptionText.text = string.Format(I2.Loc.ScriptLocalization.TermDefinition.ConfirmAddBookmarkFormat, value.Format());
        }

        private System.Threading.Tasks.Task AddBookmarkAsync(BookmarkEditDialogModel model)
        {
            // Wraps the add coroutine in a Task, passing the token from GetNavigationToken through
            // to the capacity dialog.
            return TaskHelper.StartCoroutine(this.AddBookmarkIterator(model, this.GetNavigationToken()), null);
        }

        private IEnumerator AddBookmarkIterator(BookmarkEditDialogModel model, CancellationToken ct)
        {
            // A capacity shortage blocks only new bookmarks (no Id); editing an existing bookmark
            // goes ahead even when capacity is short. When blocked, the capacity dialog is shown
            // and the coroutine ends without saving or closing this dialog.
            if (!model.Id.HasValue && model.IsCapacityLack)
            {
                yield return ShowConfirmBookmarkCapacityIterator(model.BookmarkCapacity, ct);
                yield break;
            }
            
            // SelectedItem is read at click time, so the kind saved is whichever toggle is on
            // then, not the kind the model was opened with.
            var selected = (BookmarkTypeContentModel)_typeListView.SelectedItem;
            // Id chooses the operation: with an Id the existing bookmark is updated, without one a
            // new bookmark is added at the model's position.
            if (model.Id.HasValue)
            {
                yield return model.UpdateBookmarkAsync(_nameInputField.text, selected.Type);
            }
            else
            {
                yield return model.AddBookmarkAsync(_nameInputField.text, selected.Type);
            }

            // Close is reached only after the yield on the save task returns.
            Close();
        }

        private IEnumerator ShowConfirmBookmarkCapacityIterator(InventoryCapacity capacity, CancellationToken ct)
        {
            var m = new BookmarkCapacityLackDialogModel(capacity);
            // The capacity dialog is shown modally in this dialog's group and awaited through
            // AsCoroutine before its result is read; a Close result ends the coroutine, and any
            // other result falls through to the same end.
            var t = this.GetDialogGroup().ShowModalResultDialogAsync<BookmarkCapacityDialogMenuResult>(m, ct);
            yield return t.AsCoroutine();
            switch (t.GetAwaiter().GetResult())
            {
                case BookmarkCapacityDialogMenuResult.Close:
                    yield break;
            }
        }
    }

    // ViewModels.
    public class BookmarkEditDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Backing storage for the notifying properties; SetProperty writes into these fields by
        /// reference.
        /// </summary>
        private struct NotifyRecord
        {
            public String Name;
            public GlobalPosition Position;
            public Belsavio.DataModels.BookmarkType Type;
        }

        private NotifyRecord _value;
        /// <summary>
        /// Supplies the capacity values and performs the add and update calls.
        /// </summary>
        private Belsavio.Models.BookmarkModel _model;

        /// <summary>
        /// The constructor assigns through the property setters, so the initial values also pass
        /// through SetProperty.
        /// </summary>
        public BookmarkEditDialogModel(Belsavio.Models.BookmarkModel model, Nullable<Int32> id, String name, GlobalPosition position, Belsavio.DataModels.BookmarkType type)
        {
            _model = model;
            this.Id = id;
            this.Name = name;
            this.Position = position;
            this.Type = type;
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs NameProperty = new global::System.ComponentModel.PropertyChangedEventArgs("Name");
        private static readonly System.ComponentModel.PropertyChangedEventArgs PositionProperty = new global::System.ComponentModel.PropertyChangedEventArgs("Position");
        private static readonly System.ComponentModel.PropertyChangedEventArgs TypeProperty = new global::System.ComponentModel.PropertyChangedEventArgs("Type");

        public String Name
        {
            get { return _value.Name; }
            set {base.SetProperty(ref _value.Name, value, NameProperty);}
        }

        public GlobalPosition Position
        {
            get { return _value.Position; }
            set {base.SetProperty(ref _value.Position, value, PositionProperty);}
        }

        public Belsavio.DataModels.BookmarkType Type
        {
            get { return _value.Type; }
            set {base.SetProperty(ref _value.Type, value, TypeProperty);}
        }

        /// <summary>
        /// Read from the wrapped model on every access rather than stored, so no change
        /// notification for it is raised here.
        /// </summary>
        public Boolean IsCapacityLack
        {
            get { return _model.IsCapacityLack; }
        }

        public InventoryCapacity BookmarkCapacity
        {
            // Unwraps Item from the model's BookmarkCapacity on each read.
            get { return _model.BookmarkCapacity.Item; }
        }

        /// <summary>
        /// Null for a new bookmark and set only by the constructor; UpdateBookmarkAsync reads
        /// Id.Value, which throws when Id is null, so AddBookmarkIterator calls it only when Id has
        /// a value.
        /// </summary>
        public Nullable<Int32> Id
        {
            get;
            private set;
        }

        public System.Threading.Tasks.Task UpdateBookmarkAsync(String name, Belsavio.DataModels.BookmarkType type)
        {
            return _model.UpdateBookmarkAsync(this.Id.Value, name, type);
        }

        public System.Threading.Tasks.Task AddBookmarkAsync(String name, Belsavio.DataModels.BookmarkType type)
        {
            // The new bookmark uses this model's Position together with the name and kind passed
            // in.
            return _model.AddBookmarkAsync(name, type, this.Position);
        }

        public enum BookmarkDialogResultType
        {
            None,
            Yes,
            Error,
        }

        /// <summary>How the dialog ended; None until it is set.</summary>
        public BookmarkDialogResultType DialogResult { get; set; }

        /// <summary>True once the work the dialog asked for is done.</summary>
        public Boolean IsFinished { get; private set; }

        /// <summary>
        /// Sets IsFinished to true; nothing in this class sets it back to false.
        /// </summary>
        public void Finish()
        {
            IsFinished = true;
        }
    }

    [DataContextType(typeof(BookmarkTypeContentModel))]
    public class BookmarkTypeContent : CommonToggle, IDataContextType
    {
        [SerializeField] private Image _typeIconImage;
        [SerializeField] private Text _typeText;
        /// <summary>
        /// Icons are picked from this list by sprite name in SetType.
        /// </summary>
        [SerializeField] private List<Sprite> _typeIconSprites;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(BookmarkTypeContentModel); }
        }

        public BookmarkTypeContentModel ViewModel
        {
            get { return (BookmarkTypeContentModel)DataContext; }
        }
        
        /// <summary>
        /// Type and Selected are pushed to the toggle on each context change, on their own
        /// notifications, and once here if a context is already set.
        /// </summary>
        private void OnStart()
        {
            DataContextChanged.Subscribe(dc =>
            {
                if (this.ViewModel == null) { return; }
                this.SetType(this.ViewModel == null ? default(BookmarkType) : this.ViewModel.Type);
                this.SetSelected(this.ViewModel == null ? default(Boolean) : this.ViewModel.Selected);
            });
            this.SourcePropertyChangedEvent.Subscribe(value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Type":
                        this.SetType(this.ViewModel == null ? default(BookmarkType) : this.ViewModel.Type);
                        break;
                    case "Selected":
                        this.SetSelected(this.ViewModel == null ? default(Boolean) : this.ViewModel.Selected);
                        break;
                    default:
                        break;
                }
            });
            if (this.ViewModel != null)
            {
                this.SetType(this.ViewModel == null ? default(BookmarkType) : this.ViewModel.Type);
                this.SetSelected(this.ViewModel == null ? default(Boolean) : this.ViewModel.Selected);
            }
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            this.OnStart();
            // Only a switch to on is forwarded to _Click, with this view as the value; switching
            // off sends nothing.
            this.Disposables.Add(this.IsOnChanged.Subscribe(isOn =>
            {
                if (isOn) { this._Click.OnNext(this); }
            }));
        }

        private void SetType(BookmarkType value)
        {
            // The Favorite label is narrowed to 80% width, for example 0.8 by 1 by 1, while other
            // kinds keep full scale.
            _typeText.transform.localScale = value == BookmarkType.Favorite ? new Vector3(0.8f, 1, 1) : Vector3.one;
            _typeText.text = value.Format();
            // The sprite is looked up by name built from the enum value, so each kind needs a
            // sprite named TabIcon_Bookmark followed by that value, such as
            // TabIcon_BookmarkHostile.
            _typeIconImage.SetSprite(_typeIconSprites, $"TabIcon_Bookmark{value}", false);
        }

        private void SetSelected(Boolean value)
        {
            // The model's Selected value drives the toggle's IsOn directly.
            this.IsOn = value;
        }
    }

    public class BookmarkTypeContentModel : DisposeOnDetachingBindableBase
    {
        private struct NotifyRecord
        {
            public Belsavio.DataModels.BookmarkType Type;
            public Boolean Selected;
        }

        private NotifyRecord _value;

        /// <summary>
        /// Assigns through the setters, so initial values go through SetProperty like later
        /// changes.
        /// </summary>
        public BookmarkTypeContentModel(Belsavio.DataModels.BookmarkType type, Boolean selected)
        {
            this.Type = type;
            this.Selected = selected;
        }

        private static readonly System.ComponentModel.PropertyChangedEventArgs TypeProperty = new global::System.ComponentModel.PropertyChangedEventArgs("Type");
        private static readonly System.ComponentModel.PropertyChangedEventArgs SelectedProperty = new global::System.ComponentModel.PropertyChangedEventArgs("Selected");

        public Belsavio.DataModels.BookmarkType Type
        {
            get { return _value.Type; }
            set {base.SetProperty(ref _value.Type, value, TypeProperty);}
        }

        public Boolean Selected
        {
            get { return _value.Selected; }
            set {base.SetProperty(ref _value.Selected, value, SelectedProperty);}
        }
    }
}
