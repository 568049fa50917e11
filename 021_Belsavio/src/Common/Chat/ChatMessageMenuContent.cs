/*
 * Defines one row of the chat message menu: the row view, the result it reports and the model
 * behind it. The model holds a label, a button type and an optional global position. The view
 * shows Label when data is set and when the source raises a Label change, and it builds Result
 * from the model's current Type and Position on every read. ChatMessageMenuDialog subscribes its
 * list view for these ChatMessageMenuContentResult values and dispatches on Type.
 */
namespace Belsavio.Common.Chat
{
    [WelneLio.DataContextType(typeof(ChatMessageMenuContentModel))]
    public class ChatMessageMenuContent : CommonTangible, WelneLio.IDataContextType, WelneLio.UI.Controls.IViewResult<ChatMessageMenuContentResult>
    {
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _lebelText;
        
        System.Type WelneLio.IDataContextType.DataContextType
        {
            get
            {
                return typeof(ChatMessageMenuContentModel);
            }
        }
        
        /// <summary>
        /// Write-only binding target that forwards the value straight to the label text.
        /// </summary>
        [WelneLio.BindingProperty("Label")]
        public string Label
        {
            set
            {
                this._lebelText.text = value;
            }
        }
        
        public ChatMessageMenuContentResult Result
        {
            get
            {
                // A new result is built on every read from the live model, so a later change to
                // Type is reflected; with no data context this throws NullReferenceException.
                return new ChatMessageMenuContentResult(this.ViewModel.Type, this.ViewModel.Position);
            }
        }
        
        public ChatMessageMenuContentModel ViewModel
        {
            get
            {
                return ((ChatMessageMenuContentModel)(((WelneLio.UI.Controls.AsyncFrameworkElement)(this)).DataContext));
            }
        }
        
        protected override void SetData(object source)
        {
            // Returns without binding on a null source or on a destroyed view, which Unity's
            // overloaded equality reports as null.
            if ((source == null) || ((UnityEngine.Object)(this) == null))
            {
                return ;
            }
            var castedSource = (source as ChatMessageMenuContentModel);
            if ((castedSource == null))
            {
                // A non-null source of another type throws instead of being ignored.
                throw new System.InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Common.Chat.ChatMessageMenuContentModel");
            }
            // The base receives the source before the typed overload copies the label.
            base.SetData(source);
            this.SetData(castedSource);
        }
        
        private void SetData(ChatMessageMenuContentModel data)
        {
            this.Label = data.Label;
        }
        
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var dataContext = (((WelneLio.UI.Controls.AsyncFrameworkElement)(this)).DataContext as ChatMessageMenuContentModel);
            if ((dataContext == null))
            {
                return ;
            }
        }
        
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var dataContext = (((WelneLio.UI.Controls.AsyncFrameworkElement)(this)).DataContext as ChatMessageMenuContentModel);
            if ((dataContext == null))
            {
                return ;
            }
            // Only Label is pushed to the view; Type and Position need no push because Result
            // reads them directly.
            if ((e.PropertyName == "Label"))
            {
                this.Label = dataContext.Label;
            }
        }
    }

    public class ChatMessageMenuContentResult
    {
        public enum ButtonType
        {
            GoToFieldPosition,

            CopyMessage,

            TranslateMessage,

            ShowReport,
        }
        
        public ChatMessageMenuContentResult(ChatMessageMenuContentResult.ButtonType type, Belsavio.DataModels.GlobalPosition position)
        {
            this.Type = type;
            this.Position = position;
        }
        
        public ChatMessageMenuContentResult.ButtonType Type
        {
            get;
            private set;
        }
        
        public Belsavio.DataModels.GlobalPosition Position
        {
            get;
            private set;
        }
    }

    public class ChatMessageMenuContentModel : WelneLio.ComponentModel.DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Position defaults to null; in ChatMessageMenuDialog only the GoToFieldPosition case
        /// reads it.
        /// </summary>
        public ChatMessageMenuContentModel(string label, ChatMessageMenuContentResult.ButtonType type, Belsavio.DataModels.GlobalPosition position = null) : base()
        {
            this.Label = label;
            this.Type = type;
            this.Position = position;
        }
        
        /// <summary>
        /// Unlike Label and Position, this can be changed after construction; the change raises no
        /// notification, but Result picks it up on its next read.
        /// </summary>
        public ChatMessageMenuContentResult.ButtonType Type
        {
            get;
            set;
        }
        
        public string Label
        {
            get;
            private set;
        }
        
        public Belsavio.DataModels.GlobalPosition Position
        {
            get;
            private set;
        }
    }
}
