/*
 * Shows a menu of actions for one chat message and resolves to a bool. OnInitialized wires the
 * close button and sets the default result to false. SetData pushes Title and Contents into the
 * view and then subscribes to the list view's row results, routing each one to InvokeEventAsync
 * with the model. InvokeEventAsync dispatches on the row's button type: navigate to a field
 * position, copy the message to the clipboard, translate it and show the translation in a modal
 * dialog, or navigate to the report detail. The two navigation handlers close the dialog with true
 * when the navigation reports true.
 */
using System;
using GeneratedCommon.Tasks;
using Belsavio.Controls;
using Belsavio.Platforms;
using WelneLio.UI.Controls;
using TaskNavigation.Navigatables;

namespace Belsavio.Common.Chat
{
    [WelneLio.DataContextType(typeof(ChatMessageMenuDialogModel))]
    public partial class ChatMessageMenuDialog : TaskNavigation.Navigatables.Dialogs.ResultDialogBase<bool>, WelneLio.UI.Controls.IComposite, WelneLio.IDataContextType, Belsavio.Platforms.IClipboardUser, Belsavio.Dialog.IDialogUser, Belsavio.Controls.IGlobalPositionUser
    {
        [UnityEngine.SerializeField]
        private UnityEngine.UI.Text _titleText;
        [UnityEngine.SerializeField]
        private ListView _contentListView;
        [UnityEngine.SerializeField]
        private CommonButton _closeButton;
        
        System.Type WelneLio.IDataContextType.DataContextType
        {
            get
            {
                return typeof(ChatMessageMenuDialogModel);
            }
        }

        protected override void OnInitialized(System.Threading.CancellationToken ct)
        {
            _closeButton.Sound = SoundEffectNames.Cancel;
            _closeButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Close;
            _closeButton.Click
                .Subscribe(_ => this.Close())
                ;
            // Default result: the close button calls Close with no value, the copy and translate
            // actions never close the dialog, and only the two navigation handlers close with
            // true.
            this.Result = false;
        }

        private void OnDataInitialized(ChatMessageMenuDialogModel data)
        {
            // Each SetData adds another result subscription capturing that model, kept in
            // DataContextDisposables with the other per-model disposables.
            this.DataContextDisposables.Add(this._contentListView.SubscribeResult<ChatMessageMenuContentResult>(result => this.InvokeEventAsync(result, data)));
        }

        private System.Threading.Tasks.Task InvokeEventAsync(ChatMessageMenuContentResult result, ChatMessageMenuDialogModel data)
        {
            switch (result.Type)
            {
                case ChatMessageMenuContentResult.ButtonType.GoToFieldPosition:
                    return this.NavigateToFieldPositionAsync(result.Position, this.NavigationToken, true).OnSuccess(OnFieldPositionNavigated);

                case ChatMessageMenuContentResult.ButtonType.CopyMessage:
                    // The copy runs as a one-step coroutine: CopyMessageIterator copies on its
                    // first step and then ends.
                    return WelneLio.TaskHelper.StartCoroutine(CopyMessageIterator(data), null);

                case ChatMessageMenuContentResult.ButtonType.TranslateMessage:
                    return data.TranslateChatAsync(this.GetNavigationToken()).OnSuccess(OnChatTranslated);

                case ChatMessageMenuContentResult.ButtonType.ShowReport:
                    // The report is looked up by the chat content's Id and SentDate.
                    var reportKey = new Belsavio.Pages.Reports.ReportReferenceKey(data.ChatContent.Id, data.ChatContent.SentDate);
                    return this.GetDataBagValue<ReportDetailNavigator>().NavigateAsync(reportKey, this.NavigationToken).OnSuccess(OnReportDetailNavigated);

                // Any button type not listed above throws ArgumentOutOfRangeException.
                default: throw new System.ArgumentOutOfRangeException();
            }
        }

        private System.Collections.IEnumerator CopyMessageIterator(ChatMessageMenuDialogModel data)
        {
            this.GetClipboardController().CopyToClipboard(data.ChatContent.Message);
            yield break;
        }

        private System.Collections.IEnumerator ShowTranslatedMessage(ChatMessageMenuDialogModel data)
        {
            yield break;
        }

        [WelneLio.BindingProperty("Title")]
        public string Title
        {
            set
            {
                this._titleText.text = value;
            }
        }
        
        [WelneLio.BindingProperty("Contents")]
        public ChatMessageMenuContentModel[] Contents
        {
            set
            {
                // The rows are bound by handing the whole array to the list view as its data
                // context.
                this._contentListView.DataContext = value;
            }
        }
        
        public ChatMessageMenuDialogModel ViewModel
        {
            get
            {
                return ((ChatMessageMenuDialogModel)(((WelneLio.UI.Controls.AsyncFrameworkElement)(this)).DataContext));
            }
        }
        
        protected override void SetData(object source)
        {
            // Returns without binding on a null source or on a destroyed dialog, which Unity's
            // overloaded equality reports as null.
            if ((source == null) || ((UnityEngine.Object)(this) == null))
            {
                return ;
            }
            var castedSource = (source as ChatMessageMenuDialogModel);
            if ((castedSource == null))
            {
                throw new System.InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Common.Chat.ChatMessageMenuDialogModel");
            }
            base.SetData(source);
            this.SetData(castedSource);
        }
        
        private void SetData(ChatMessageMenuDialogModel data)
        {
            this.Title = data.Title;
            this.Contents = data.Contents;
            // Subscribes only after Title and Contents are set, so the list already holds this
            // model's rows when results start being routed.
            this.OnDataInitialized(data);
        }
        
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            var dataContext = (((WelneLio.UI.Controls.AsyncFrameworkElement)(this)).DataContext as ChatMessageMenuDialogModel);
            if ((dataContext == null))
            {
                return ;
            }
        }
        
        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);
            var dataContext = (((WelneLio.UI.Controls.AsyncFrameworkElement)(this)).DataContext as ChatMessageMenuDialogModel);
            if ((dataContext == null))
            {
                return ;
            }
            // Title and Contents changes update the view; the result subscription from
            // OnDataInitialized stays in place because it is on the list view, not on Contents.
            if ((e.PropertyName == "Title"))
            {
                this.Title = dataContext.Title;
            }
            if ((e.PropertyName == "Contents"))
            {
                this.Contents = dataContext.Contents;
            }
        }
        
        private void OnFieldPositionNavigated(bool close)
        {
            // A false result keeps the menu open.
            if (close)
            {
                this.Close(true);
            }
        }
        
        /// <summary>
        /// The translation is shown over this dialog, which stays open.
        /// </summary>
        private void OnChatTranslated(Belsavio.DataModels.TranslateChatMessageResponse response)
        {
            // The translation appears in an OK-only dialog titled with the localized Translate
            // term, and that dialog is not awaited.
            Belsavio.Dialog.DialogExtensions.GetDialogGroup(this).ShowModalDialogAsync(
                new TaskNavigation.Navigatables.Dialogs.CommonDialogModel(
                    I2.Loc.ScriptLocalization.TermDefinition_ChatMessageMenuDialog.Translate,
                    response.Message,
                    TaskNavigation.Navigatables.Dialogs.CommonDialogMode.OkOnly,
                    null)).FireAndForget();
        }
        
        private void OnReportDetailNavigated(bool close)
        {
            // As with field navigation, false keeps the menu open.
            if (close)
            {
                this.Close(true);
            }
        }
    }
}
