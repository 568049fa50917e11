using Belsavio.Pages;

namespace Belsavio.Pages.Valiant
{
    /// <summary>
    /// The user's own models, for views that act on them outside their page's model.
    /// </summary>
    public static class UserModelContext
    {
        /// <summary>
        /// The user's hero; null before one is chosen.
        /// </summary>
        public static global::Belsavio.DataModels.Valiant Valoo
        {
            get { return MainScene.Current.DialogModelFactory.ValiantModel.Hero.Item; }
        }
    }
}
