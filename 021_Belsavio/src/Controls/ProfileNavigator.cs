/*
 * Shows profile-related dialogs and turns the way each one closes into a ProfileNavigationResult
 * that tells the caller where to go next. For an NPC the profile dialog is built from the local
 * NpcUser. For any other user the profile is fetched from the server first. Each dialog is taken
 * from the profile resources, filled through its Set calls, and shown in the current page's dialog
 * group. Its outcome is then read in a fixed order: the build-menu flag, then an accepted relation
 * contract, then the close key or the preset result. Other methods cover user search, a valiant
 * list, captured valiants and the effective-title assignment.
 */
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using Belsavio.Common.Profile;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Children;
using Belsavio.Pages;
using Belsavio.Pages.Alliance;
using Belsavio.Pages.Profile;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Belsavio.Controls
{
    // プロフィールダイアログ
    public class ProfileNavigator
    {
        private ProfileModel _profile;
        private BlacklistModel _blacklist;
        private MainScene _main;
        private readonly GameModel _game;

        public ProfileNavigator(MainScene mainScene, GameModel game)
        {
            _main = mainScene;
            _game = game;
            _profile = game.Profile;
            _blacklist = game.Blacklist;
        }

        /// <summary>
        /// Looked up on every call rather than stored, so dialogs attach to whichever page is
        /// current.
        /// </summary>
        private TaskNavigation.Navigatables.Dialogs.DialogGroup GetDialogGroup()
        {
            return _main.GetCurrentPageDialogGroup();
        }

        /// <summary>
        /// The cast below relies on every user with IsNpc set being an NpcUser.
        /// </summary>
        public Task<ProfileNavigationResult> ShowAsync(IUser iuser, ProfileDialogModel.MenuMode mode, CancellationToken ct)
        {
            if (iuser.IsNpc)
            {
                return TaskHelper.StartCoroutine<ProfileNavigationResult>(c => ShowNpcEmpireIterator((NpcUser) iuser, c, ct));
            }

            return TaskHelper.StartCoroutine<ProfileNavigationResult>(c => ShowIterator(iuser, mode, c, ct));
        }

        private IEnumerator ShowIterator(IUser iuser, ProfileDialogModel.MenuMode mode, System.Action<ProfileNavigationResult> setResult, CancellationToken ct)
        {
            // プロフィールの取得
            var getUserForProfile = GetUserForProfile(iuser, ct);
            yield return getUserForProfile;
            // A failed profile fetch is rethrown, while a canceled one gives a null result and no
            // dialog.
            getUserForProfile.ThrowIfException();
            if (getUserForProfile.IsCanceled)
            {
                setResult(null);
                yield break;
            }
            var profile = getUserForProfile.Result;

            var user = profile.User;
            var userImpression = profile.UserImpression;
            var userSubAccounted = profile.UserSubAccounted;
            var playableCharacter = profile.PlayableCharacter;
            var title = profile.Title;
            var effectiveTitleMasterDetail = profile.EffectiveTitleMasterDetail;
            var showTrakingBadge = profile.ShowTrakingBadge;
            var statusInfo = profile.StatusInfo;

            // ダイアログ生成
            var dialog = _main.ProfileRes.GetResourceComponent<ProfileDialogModel>("ProfileDialog");
            // Preset result, used when the dialog closes without a key and without the build or
            // contract outcomes.
            dialog.SetNavigationResult(CreateNavigationResult("Profile", user));
            dialog.UserModel.Set(user);
            dialog.BlacklistModel.Set(_game.Blacklist);
            dialog.Mode = mode;
            dialog.TrakingBadgeDisplayEnabled.Set(showTrakingBadge);
            dialog.UserShopMenuEnabled.Set(true);
            // Each optional part is set only when the response carries it, and a null part leaves
            // that model untouched.
            if (userImpression != null)
            {
                dialog.UserImpressionModel.Set(userImpression);
            }
            if (userSubAccounted != null)
            {
                dialog.UserSubAccountedModel.Set(userSubAccounted);
            }
            if (playableCharacter != null)
            {
                dialog.PlayableCharacterModel.Set(playableCharacter);
            }
            if (title != null)
            {
                dialog.TitleModel.Set(title);
            }
            if (effectiveTitleMasterDetail != null)
            {
                dialog.NameTitleModel.Set(effectiveTitleMasterDetail);
            }

            var relationContractModel = new RelationContractModel();
            relationContractModel.Set(statusInfo);
            // The scene's shared contract and alliance models are refreshed from the game model
            // before being handed to the dialog. The NPC path refreshes them the same way.
            _main.ContractModel.Set(_game.TerritoryContract.Contract);
            _main.AllianceModel.Set(_game.Alliance.AllianceInformation);
            dialog.RelationContractModel.Set(relationContractModel);
            // Reset before showing so the dialog starts with no relation-contract change recorded.
            dialog.RelationContractStatusInfoChanged.Set(false);

            // A snapshot of the alliance member ids at the moment the dialog opens.
            var userIds = IntArrayContainer.Create(_main.Users.AllianceMemberUserIds);
            dialog.ContractModel.Set(_main.ContractModel);
            dialog.AllianceModel.Set(_main.AllianceModel);
            dialog.UserIds.Set(userIds);
            dialog.UseCaseFrom.Set(UseCase.Profile);
            dialog.IsAllianceMemeber.Set(_main.Users.IsAllianceMember(user.Id));

            // ダイアログ表示
            var closed = GetDialogGroup().ShowDialogAsync(dialog);
            yield return closed;

            // 「作る」から飛んだ場合
            if (dialog.IsNavigableBuildMenu.Value)
            {
                setResult(CreateNavigationResult(BuildDialogNavigationInfo.KEY, user));
                yield break;
            }

            // The key the dialog closed with (its hero, alliance, title or report button) names the page; a plain
            // close keeps the one set before showing.
            var navigationResult = closed.Result != null ? CreateNavigationResult(closed.Result, user) : dialog.NavigationResult.Value;
            // An accepted relation contract replaces the page chosen above with the
            // relationship-changed key.
            switch (dialog.Result.Value)
            {
                case ProfileDialogModel.ProfileDialogResult.AcceptedRelationContract:
                    setResult(CreateNavigationResult(UserRelationshipChangedInfo.KEY, user));
                    break;
                default:
                    setResult(navigationResult);
                    break;
            }
        }

        /// <summary>
        /// Mirrors ShowIterator without a server fetch, since the dialog is filled from the NpcUser
        /// and its valiant info. The close key is not read here, so the result is the preset one
        /// unless the build or contract outcome applies.
        /// </summary>
        private IEnumerator ShowNpcEmpireIterator(NpcUser user, System.Action<ProfileNavigationResult> setResult, CancellationToken ct)
        {
            var dialog = _main.ProfileRes.GetResourceComponent<NpcEmpireProfileDialogModel>("NpcProfileDialog");
            dialog.SetUser(user);
            dialog.SetNavigationResult(CreateNpcEmpireProfileNavigationResult("Profile", user));

            _main.ContractModel.Set(_game.TerritoryContract.Contract);
            _main.AllianceModel.Set(_game.Alliance.AllianceInformation);
            dialog.RelationContractStatusInfoChanged.Set(false);

            dialog.AssignuseValiant.Set(user.CreateValiantInfo());
            dialog.ContractModel.Set(_main.ContractModel);
            dialog.AllianceModel.Set(_main.AllianceModel);
            dialog.UserIds.Set(IntArrayContainer.Create(_main.Users.AllianceMemberUserIds));
            dialog.IsAllianceMemeber.Set(_main.Users.IsAllianceMember(user.Id));

            // ダイアログ表示
            yield return GetDialogGroup().ShowDialogAsync(dialog);

            // 「作る」から飛んだ場合
            if (dialog.IsNavigableBuildMenu.Value)
            {
                setResult(CreateNpcEmpireProfileNavigationResult(BuildDialogNavigationInfo.KEY, user));
                yield break;
            }

            var navigationResult = dialog.NavigationResult.Value;
            switch (dialog.Result.Value)
            {
                case NpcEmpireProfileDialogModel.ProfileDialogResult.AcceptedRelationContract:
                    setResult(CreateNpcEmpireProfileNavigationResult(UserRelationshipChangedInfo.KEY, user));
                    break;
                default:
                    setResult(navigationResult);
                    break;
            }
        }

        // 所有ヴァリアントダイアログ
        public Task<ProfileNavigationResult> ShowValiantAsync(IUser iuser, CancellationToken ct)
        {
            // For a missing user or the player themself, a "Valiant" result with a null user is
            // returned without any request.
            if (iuser == null || iuser.Relationship == UserRelationship.Self)
            {
                return Task.FromResult(CreateNavigationResult("Valiant", (User)null));
            }

            if (iuser.IsNpc)
            {
                return Task.FromResult(CreateNpcEmpireProfileNavigationResult("Valiant", (NpcUser) iuser));
            }

            // Other users cost a profile fetch, and the result carries the fetched user rather
            // than the one passed in.
            return GetUserForProfile(iuser, ct)
                .OnSuccess(profile => CreateNavigationResult("Valiant", profile.User));
        }

        // ユーザー検索ダイアログ
        public Task<IUser> ShowUserSearchDialogAsync(string username)
        {
            return TaskHelper.StartCoroutine<IUser>(c => ShowUserSearchDialogIterator(username, c));
        }

        /// <summary>
        /// After a user is picked in the search dialog, their profile dialog is shown before the
        /// result is set. The profile's own navigation result is discarded. The caller gets only
        /// the picked user, or null when none was picked.
        /// </summary>
        private IEnumerator ShowUserSearchDialogIterator(string username, System.Action<IUser> setResult)
        {
            var dialog = _main.ProfileRes.GetResourceComponent<UserSearchDialogModel>("ProfileSearchDialog");
            // 設定
            dialog.Username.Set(username);
            dialog.UseCaseFrom.Set(UseCase.Profile);

            // ダイアログ表示
            yield return GetDialogGroup().ShowDialogAsync(dialog);

            // プロフィール表示処理
            var user = dialog.User.Value;
            if (user != null)
            {
                // プロフィール表示
                yield return ShowAsync(user, ProfileDialogModel.MenuMode.None,
                    _main.GroupNavigator.CancellationToken);
            }
            setResult(user);
        }

        // 所有者や取得したヴァリアントの一覧を表示する。
        public Task ShowCapturedValiantsDialogAsync(IUser user, int worldId, int userId, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine(ShowCapturedValiantsDialogIterator(user, worldId, userId, ct));
        }

        private IEnumerator ShowCapturedValiantsDialogIterator(IUser user, int worldId, int userId, CancellationToken ct)
        {
            var dialog = _main.ProfileRes.GetResourceComponent<CapturedValiantsDialogModel>("CapturedValiantsDialog");
            // Preset result under the captured-valiants key, with no user attached.
            dialog.SetNavigationResult(CreateNavigationResult(CapturedValiantsInfo.KEY, null));
            dialog.UserId.Set(userId);

            var getCapturedValiants = _game.Profile.GetCapturedValiantsAsync(worldId, userId, ct);

            yield return GetDialogGroup().ShowDialogAsync(dialog);
        }

        /// <summary>
        /// The profile is looked up by the user's present world id, id and name.
        /// </summary>
        private Task<GetUserForProfileResponse> GetUserForProfile(IUser iuser, CancellationToken ct)
        {
            return _profile.GetUserForProfileAsync(iuser.PresentWorldId, iuser.Id, iuser.Name, ct);
        }

        public ProfileNavigationResult CreateNavigationResult(string key, User user)
        {
            return new ProfileNavigationResult(_game, key, user);
        }

        public ProfileNavigationResult CreateNavigationResult(AllianceGroupSetting setting)
        {
            return new ProfileNavigationResult(_game, setting);
        }

        public ProfileNavigationResult CreateNpcEmpireProfileNavigationResult(string key, NpcUser npcUser)
        {
            // Unlike the overloads above, the NPC result also carries the valiant info built from
            // the NPC.
            return new ProfileNavigationResult(_game, key, npcUser, npcUser.CreateValiantInfo());
        }

        // 有効称号・《管理組合長代行》の任命
        public Task<bool> AssignEffectiveTitleAsync(UserOutlineForWorldSearch target, CancellationToken ct)
        {
            return TaskHelper.StartCoroutine<bool>(setResult => AssignEffectiveTitleIterator(setResult, target, ct));
        }

        /// <summary>
        /// Order: fetch the towns needed, show a confirm dialog with both town counts, require Ok,
        /// wait for the load canvas, start the common lock, then ask the server to assign. Any
        /// early exit sets false before the server is called.
        /// </summary>
        private IEnumerator AssignEffectiveTitleIterator(System.Action<bool> setResult, UserOutlineForWorldSearch target, CancellationToken ct)
        {
            var getNumberOfTownsNeeded = _game.Profile.GetAssignEffectiveTitleNumberOfTownsNeededAsync(target.Id, target.PresenceWorldId, target.Name, ct);
            yield return getNumberOfTownsNeeded;
            getNumberOfTownsNeeded.ThrowIfException();
            if (getNumberOfTownsNeeded.IsCanceled)
            {
                setResult(false);
                yield break;
            }

            var dialog = _main.ProfileRes.GetResourceComponent<ProfileEffectiveTitleAssignmentDialogModel>("EffectiveTitleAssignmentConfirm");
            // Displayed as the name and tag joined by one space.
            dialog.UserName.Set(target.Name + " " + target.Tag);
            dialog.NumberOfTownsNeeded.Set(getNumberOfTownsNeeded.Result.Value);
            // The player's own current town count, shown next to the count needed for comparison.
            dialog.MyNumberOfTowns.Set(_main.Users.EffectiveTitleInfo.Value.CurrentTownNumber);

            yield return GetDialogGroup().ShowDialogAsync(dialog);

            // Any close other than Ok counts as declining.
            if (dialog.Result != DialogModel.DialogResult.Ok)
            {
                setResult(false);
                yield break;
            }

            // Waits for the load canvas before querying the dialog scopes below.
            yield return GetDialogGroup().WaitLoadCanvasAsync(ct);

            KeyValuePair<DialogScope.Place, LockedLoading> place;
            // Without a CommonLock scope, the method gives up before calling the server.
            if (!GetDialogGroup().QueryingDialogScope.TryGetValue(DialogScope.Place.CommonLock, out place))
            {
                setResult(false);
                yield break;
            }

            // 有効称号を有効化する際に、ボタンを連打したりキャッチ画面を押具と違うユーザーの「有効化」ボタンが反応することを防ぐ
            place.Value.Play(Constants.UI.MenuStack.FadeTimeInSec);

            // Runs only after the lock has started playing.
            var assignEffectiveTitleAsync = _game.Profile.AssignEffectiveTitleAsync(target.Id, target.PresenceWorldId, target.Name, ct);
            yield return assignEffectiveTitleAsync;
            assignEffectiveTitleAsync.ThrowIfException();

            // A canceled request returns without setting any result.
            if (assignEffectiveTitleAsync.IsCanceled)
            {
                yield break;
            }

            // The server's answer becomes the result.
            setResult(assignEffectiveTitleAsync.Result);
        }
    }
}
