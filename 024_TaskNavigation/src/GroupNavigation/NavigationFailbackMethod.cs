/*
 * Lists the recovery choices for a failed navigation; the enum holds no logic, and its default
 * value is ReloadPage, the first member.
 */
namespace TaskNavigation.GroupNavigation
{
    /// <summary>
    /// ナビゲーション失敗したときにどんな処理を行うか
    /// </summary>
    public enum NavigationFailbackMethod
    {
        ReloadPage,
        Back,
        Reset,
        NavigateTo,
        ThrowException,
        NavigateToPrevious,
        NavigateToPreviousAndThenOtherPage,
    }
}
