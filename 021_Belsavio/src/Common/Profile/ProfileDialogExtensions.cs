using System.Threading.Tasks;
using Belsavio.Common.Achievement;
using Belsavio.DataModels;
using TaskNavigation.Navigatables.Dialogs;

namespace Belsavio.Common.Profile
{
    /// <summary>
    /// The dialogs that the profile dialog opens for the shown player, built from the game's
    /// profile, blacklist and option models.
    /// </summary>
    public static class ProfileDialogExtensions
    {
        /// <summary>
        /// The user menu of the shown profile, with the profile's power (the profile's own menu model).
        /// </summary>
        public static Task<string> ShowUserMenuDialogAsync(this DialogGroup group, ProfileDialogModel profile)
        {
            return group.ShowModalResultDialogAsync<string>(profile.CreateMenuDialogModel());
        }

        /// <summary>
        /// Loads the user's achievements from the player's present world, then shows them; the
        /// dialog lists achievements alone, so the title is not read.
        /// </summary>
        public static async Task ShowAchievementDialogIteratorAsync(this DialogGroup group, EffectiveTitleMaster master, int userId)
        {
            var game = Belsavio.Pages.MainScene.Current.DialogModelFactory.Game;
            var player = game.Repository.User.Item;
            var achievements = await game.Profile.GetAchievementsAsync(player.PresentWorldId, userId);
            await group.ShowDialogAsync(new AchievementDialogModel(achievements, game.Option.IsSocialSignIn, userId == player.Id));
        }

        public static Task ShowEffectiveTitleDetailDialogIteratorAsync(this DialogGroup group, ProfileEffectiveTitleDetailDialogModel model)
        {
            return group.ShowDialogAsync(model);
        }
    }
}
