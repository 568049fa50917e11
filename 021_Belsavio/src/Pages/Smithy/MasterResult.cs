using Belsavio.DataModels;

namespace Belsavio.Pages.Smithy
{
    /// <summary>
    /// The masters of the running game, for views that reach them without a model.
    /// </summary>
    public static class MasterResult
    {
        public static MasterRepository Instance
        {
            get { return MainScene.Current.DialogModelFactory.Game.Masters; }
        }
    }
}
