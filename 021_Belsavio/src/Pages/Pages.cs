namespace Belsavio.Pages
{
    /// <summary>
    /// Runtime へのアクセスをすることなく、URN の文字列を参照できる。
    /// </summary>
    interface IBackgroundName
    {
        /// <summary>
        /// Has no access modifier, so it is internal to this assembly, while IPageName is public.
        /// </summary>
        string BackgroundName { get; }
    }

    /// <summary>
    /// デバッグ設定のインターフェース。
    /// </summary>
    public interface IDebugSettings
    {
        /// <summary>
        /// ドラマ演出を行わないか。ただしチャプター報酬は付与される。演出がスキップされた場合もチャプター報酬は付与される。
        /// </summary>
        bool IsDramaDisabled { get; }
    }

    /// <summary>
    /// ダイアログマネージャーの情報
    /// </summary>
    public interface IDialogManagerInfo
    {
        /// <summary>
        /// Read-only; this interface gives no way to open or close dialogs.
        /// </summary>
        bool IsShowing { get; }
    }

    /// <summary>
    /// ローディング中かどうか判定できるページを表すインターフェース。
    /// <para>外側から状態変更を通知できることが求められる。</para>
    /// </summary>
    public interface ILoading
    {
        /// <summary>
        /// The cancellation token is required, but progressUpdated may be left null, so
        /// implementations must handle having no progress stream.
        /// </summary>
        System.Threading.Tasks.Task LoadingOn(
            SystemAsync.AsyncAction starter, 
            System.Threading.CancellationToken ct, 
            System.IObservable<float> progressUpdated = null);

        /// <summary>
        /// Returns void, so the caller cannot await this overload. T only requires start and end to
        /// share one element type.
        /// </summary>
        void LoadingOn<T>(
            System.IObservable<T> start,
            System.IObservable<T> end,
            System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Read-only; the loading state changes only through the LoadingOn calls.
        /// </summary>
        bool IsLoading { get; }

        /// <summary>
        /// Loading with no token: it lasts until the starter's task ends.
        /// </summary>
        System.Threading.Tasks.Task LoadingOn(SystemAsync.AsyncAction starter);
    }

    /// <summary>
    /// Runtime へのアクセスをすることなく、URN の文字列を参照できる。
    /// </summary>
    public interface IPageName
    {
        /// <summary>
        /// Public counterpart of the internal IBackgroundName.
        /// </summary>
        string PageName { get; }
    }
    
    /// <summary>
    /// 画面サイズを変更できるページを表すインターフェース。
    /// </summary>
    public interface IScreenSetting
    {
        UnityEngine.Vector2 ScreenSize { get; }
        UnityEngine.RectTransform UpperPanel { get; }
        float AspectRatio { get; }
        /// <summary>
        /// Resolution and Fps are set-only. Their current values cannot be read back through this
        /// interface.
        /// </summary>
        Belsavio.DataModels.ResolutionType Resolution { set; }
        Belsavio.DataModels.FpsType Fps { set; }

        /// <summary>
        /// Takes a plain int, unlike the Fps setter, which takes FpsType.
        /// </summary>
        void SetFps(int fps);
    }
    
    /// <summary>
    /// Unity の FadePage で特別なことをするためのインターフェース。
    /// </summary>
    public interface ISpecialFadePage
    {
        /// <summary>
        /// フェードインまたはフェードアウトする。
        /// </summary>
        /// <param name="fadeOut">trueならフェードアウト。 falseならフェードイン。</param>
        System.Threading.Tasks.Task FadeAsync(bool fadeOut, System.Threading.CancellationToken ct);
    }
    
    /// <summary>
    /// サスペンドに対応するページを表すインターフェース。
    /// </summary>
    public interface ISuspend
    {
        /// <summary>
        /// 復帰した時に発行する
        /// </summary>
        System.IObservable<System.Null> ReturnFromSuspend { get; }
        /// <summary>
        /// アプリを停止 or Quitしたとき発行
        /// </summary>
        System.IObservable<System.Null> PausedOrQuitted { get; }

    }
}
