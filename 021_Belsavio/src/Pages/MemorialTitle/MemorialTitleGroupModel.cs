/*
 * Decides whether the memorial title screen works on a user or on an alliance, and sends reads and
 * updates to the matching game model. When an AllianceDetail is given, IsAlliance is true, and the
 * title list, the current id and the update call all go through the alliance model. Otherwise they
 * go through the profile model for User. If no user was passed in, User falls back to the
 * repository's current player.
 */
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;
using WelneLio.Inventories;

namespace Belsavio.Pages.MemorialTitle
{
    public class MemorialTitleGroupModel
    {
        readonly GameModel _game;
        User _user;

        public MemorialTitleGroupModel(GameModel game, User user)
        {
            _game = game;
            User = user;
        }

        public MemorialTitleGroupModel(GameModel game)
        {
            _game = game;
        }

        public MemorialTitleGroupModel(GameModel game, AllianceDetail alliance, bool fromAllianceTop = true)
        {
            _game = game;
            Alliance = alliance;
        }

        AllianceModel AllianceModel => _game.Alliance;
        Models.Children.ProfileModel ProfileModel => _game.Profile;

        public User User
        {
            // Reads the current player's item on first access and caches it, so later reads return
            // that first value even if the repository item is replaced.
            get => _user ??= Player.Item;
            private set => _user = value;
        }

        INotifyItemChangedItem<User> Player => _game.Repository.User;

        public AllianceDetail Alliance { get; private set; }

        public bool IsAlliance => Alliance != null;

        public int? CurrentMemorialTitleId
        {
            get
            {
                if (IsAlliance)
                    return Alliance.Outline.MemorialTitle?.Id;

                return User.MemorialTitle?.Id;
            }
        }

        public bool CanUpdateMemorialTitle
        {
            get
            {
                if (IsAlliance)
                {
                    // For an alliance, editing needs the viewer to belong to this same alliance
                    // and to hold the ChangeMemorialTitle authority flag. With the alliance
                    // constructor, User is the current player, because no user is passed in.
                    return User.HasAlliance
                           && User.Alliance.Id ==
                           Alliance.Id
                           && AllianceAuthorityTypeExtensions.HasFlag(User.AllianceAuthorityType, AllianceAuthorityType.ChangeMemorialTitle);
                }

                // For a user, editing is allowed only when the shown user has the current player's
                // id.
                return User.Id == Player.Item.Id;
            }
        }

        public bool IsSocialSignIn => _game.Option.IsSocialSignIn;
        public bool IsSelf => _game.Profile.GetRelationship(User) == UserRelationship.Self;

        public Task<System.Collections.Generic.IEnumerable<MemorialTitleDetail>> GetMemorialTitlesAsync()
        {
            if (IsAlliance)
            {
                return AllianceModel.GetMemorialTitlesAsync(Alliance.WorldId, Alliance.Id);
            }

            return ProfileModel.GetMemorialTitlesAsync(User.PresentWorldId, User.Id);
        }

        public Task UpdateMemorialTitleAsync(int? memorialTitleId)
        {
            // Skips the update call when the chosen id already equals the current one. Null stands
            // for no title, so null to null is skipped too.
            if (CurrentMemorialTitleId == memorialTitleId)
                return Task.CompletedTask;

            if (IsAlliance)
                return AllianceModel.UpdateMemorialTitleAsync(new AllianceAdministrationChangeMemorialTitle(memorialTitleId));

            return ProfileModel.UpdateMemorialTitleAsync(memorialTitleId);
        }
    }
}
