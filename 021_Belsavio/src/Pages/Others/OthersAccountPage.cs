/*
 * Runs the account-linking page. It labels its buttons and binds to an OthersAccountPageModel. A
 * Facebook button click starts a coroutine that signs in, checks the account's association, asks
 * for confirmation and registers the account through the view model. Every dialog is opened
 * through OpenModalDialogPage and waited on with IsDialogOpened, which share the _dialogTask
 * field, so only the most recent dialog is tracked. The portable-account and return buttons are
 * exposed as tasks for an outside caller to await, and StartupHelper wraps the Facebook login and
 * shows a failed login's message.
 */
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.Platforms;
using Belsavio.DataModels;
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using TaskNavigation.Behaviours;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Dialog;
using I2.Loc;

namespace Belsavio.Pages.Others {
  [DataContextType( typeof( OthersAccountPageModel ) )]
  public class OthersAccountPage : PageViewBase<MainScene>, IDataContextType, IDialogUser {

    #region shine_access

    [SerializeField]
    Text _titleText;

    [SerializeField]
    CommonButton _potableAccountButton;

    [SerializeField]
    CommonButton _facebookAccountButton;

    [SerializeField]
    CommonButton _returnButton;
    #endregion

    /// <summary>
    /// Explicit interface member that reports the same view model type as the attribute above the
    /// class.
    /// </summary>
    Type IDataContextType.DataContextType { get { return typeof( OthersAccountPageModel ); } }

    /// <summary>
    /// Plain cast of DataContext: it is null when no context is set and throws if the context is of
    /// another type.
    /// </summary>
    public OthersAccountPageModel ViewModel { get { return (OthersAccountPageModel)DataContext; } }

    /// <summary>
    /// Binds again whenever the data context changes, and binds once now if a context is already
    /// set; each bind adds one Click subscription to DataContextDisposables.
    /// </summary>
    private void OnStart() {
      this.DataContextChanged.Subscribe( dc => {
        var value = ViewModel;
        if( value == null ) return;
        this.SetBindingThis( value );
      } );

      this.SourcePropertyChangedEvent.Subscribe( value => {
        switch( value.EventArgs.PropertyName ) {
        }
      } );
      var viewModel = this.ViewModel;
      if( viewModel != null ) {
        this.SetBindingThis( viewModel );
      }
    }

    /// <summary>
    /// Binding runs first, then the title and button labels are set from localization terms.
    /// </summary>
    protected override void StartInternal() {
      OnStart();
        _titleText.text = ScriptLocalization.TermDefinition_Common.Account;
        _potableAccountButton.Label = ScriptLocalization.TermDefinition_Common.PotableAccount;
        _facebookAccountButton.Label = ScriptLocalization.TermDefinition_Common.FacebookAccount;
        _returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
    }
    private void SetBindingThis( OthersAccountPageModel value ) {
      this.DataContextDisposables.Add(
        _facebookAccountButton.Click.Subscribe( () =>
          TaskHelper.StartCoroutine( RegisterFacebookAccountIterator( NavigationToken ), null ) ) );
    }

    /// <summary>
    /// Each stage is yielded as a coroutine step before its Result is read, so Result is only read
    /// on a finished task.
    /// </summary>
    IEnumerator RegisterFacebookAccountIterator( CancellationToken ct ) {
      var fbResultTask = StartupHelper.LoginWithFacebook( ct );
      yield return fbResultTask.AsCoroutine();
      var fbResult = fbResultTask.Result;

      if( fbResult.ErrorType == FacebookLoginResult.ErrorTypes.SucceedLogin ) {
        var account = new SocialAccount() {
          Type = SocialType.Facebook,
          AccessToken = fbResult.AccessToken,
        };

        // The association check runs only after a successful login, using the access token from
        // that login.
        var associationCheck = this.ViewModel.GetSocialAccountOtherAssociationAsync( account, ct );
        yield return associationCheck.AsCoroutine();
        var association = associationCheck.Result;

        // 他言語判定
        if( !association.Associated ) {
          string mes;
          // Picks the message by the other account's language; any language not listed gets the
          // generic different-language message.
          switch( association.OtherLanguage ) {
            case LanguageType.Chinese: mes = ScriptLocalization.Message.PreLoad_FaceBookAccountExistsChineseLanguage; break;
            case LanguageType.Korean: mes = ScriptLocalization.Message.PreLoad_FaceBookAccountExistsKoreanLanguage; break;
            case LanguageType.Taiwanese: mes = ScriptLocalization.Message.PreLoad_FaceBookAccountExistsTaiwaneseLanguage; break;
            default: mes = ScriptLocalization.Message.PreLoad_FaceBookAccountExistsDifferentLanguage; break;
          }
          var model = new FacebookRegisterConfirmDialogModel( mes, FacebookRegisterConfirmMode.Back );
          OpenModalDialogPage( 1, model );
          // Waits until the dialog's continuation has run, then ends the coroutine without
          // registering anything.
          yield return TaskHelper.WaitWhile( this.IsDialogOpened ).AsCoroutine();

          // 終了
          yield break;
        }

        // Facebook連携確認
        var registerDialog = new FacebookRegisterConfirmDialogModel( ScriptLocalization.Message.SocialAccount_SocialAccountConfirm, FacebookRegisterConfirmMode.YesNo );
        OpenModalDialogPage( 1, registerDialog );
        yield return TaskHelper.WaitWhile( this.IsDialogOpened ).AsCoroutine();
        registerDialog.Dispose();

        // Result was set by the continuation in OpenModalDialogPage before IsDialogOpened turned
        // false; a No result ends the coroutine with no further dialog.
        if( registerDialog.Result == FacebookRegisterConfirmDialogResult.Yes ) {
          var reb = this.ViewModel.RegisterSocialAccountAsync( account, ct );
          yield return reb.AsCoroutine();
          Debug.Log( "Sys-466 OthersAccountPage reb.Result.Length:" + reb.Result.Length );

          // The view model returns an empty string on success, so any non-empty result shows the
          // already-in-use message with the Facebook user name.
          if( reb.Result.Length > 0 ) {
            // 他のアカウント連携済みエラー
            string mes = string.Format( ScriptLocalization.Message.Error_SocialAccountIdAlreadyUse, fbResult.Username );
            var model = new FacebookRegisterConfirmDialogModel( mes, FacebookRegisterConfirmMode.Back );
            OpenModalDialogPage( 1, model );
            yield return TaskHelper.WaitWhile( this.IsDialogOpened ).AsCoroutine();
          } else {
            // アカウント連携完了
            string mes = string.Format( ScriptLocalization.Message.SocialLogin_CompleteAssociation, fbResult.Username );
            var model = new FacebookRegisterConfirmDialogModel( mes, FacebookRegisterConfirmMode.Back );
            OpenModalDialogPage( 1, model );
            yield return TaskHelper.WaitWhile( this.IsDialogOpened ).AsCoroutine();
          }
        }
      } else {
        // ログイン失敗
        // （失敗理由は、StartupHelper.LoginWithFacebook の DoneActionでダイアログ表示済み）
      }
    }

    /// <summary>
    /// ポータブル連携確定を待つ。
    /// </summary>
    public Task AwaitPotableAccount( CancellationToken ct ) {
      return this._potableAccountButton.Click.ToFirstTask( ct );
    }

    /// <summary>
    /// 戻るボタン入力を待つ。
    /// </summary>
    public Task AwaitReturn( CancellationToken ct ) {
      return this._returnButton.Click.ToFirstTask( ct );
    }

    /// <summary>
    /// Holds the continuation of the latest dialog; null until the first dialog is opened, and
    /// overwritten by each new one.
    /// </summary>
    Task _dialogTask;

    /// <summary>
    /// Shows the Facebook link dialog modally on the page's dialog group; its model gets the button that closed it.
    /// </summary>
    void OpenModalDialogPage( int depth, FacebookRegisterConfirmDialogModel model ) {
      // _dialogTask is the continuation, not the dialog task itself, so it completes only after
      // model.Result has been set.
      _dialogTask = this.GetDialogGroup().ShowModalResultDialogAsync<bool>( model, NavigationToken ).ContinueWith( t => {
        // Yes only when the dialog task ran to completion with true; false, a fault or a
        // cancellation all give No.
        model.Result = t.Status == TaskStatus.RanToCompletion && t.Result ? FacebookRegisterConfirmDialogResult.Yes : FacebookRegisterConfirmDialogResult.No;
      } );
    }

    /// <summary>
    /// False before any dialog was opened and once the latest continuation completes; used as the
    /// WaitWhile predicate.
    /// </summary>
    bool IsDialogOpened() {
      return _dialogTask != null && !_dialogTask.IsCompleted;
    }
  }

  internal static class StartupHelper {
    /// <summary>
    /// Signs in to Facebook through the main scene's Facebook controller; a failed login's reason is shown on the
    /// current page's dialog group, as the title page shows it.
    /// </summary>
    public static Task<FacebookLoginResult> LoginWithFacebook( CancellationToken ct ) {
      // IsFaulted is a property of the login result, not of the task; the message is shown without
      // being awaited, and the result is returned unchanged.
      return MainScene.Current.GetDataBagValue<FacebookController>().LoginAsync( ct ).OnSuccess( r => {
        if( r.IsFaulted ) MainScene.Current.GetCurrentPageDialogGroup().ShowConfirmationMessageAsync( r.ErrorMessage ).FireAndForget();
        return r;
      } );
    }
  }
}
