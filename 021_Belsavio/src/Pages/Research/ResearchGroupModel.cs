/*
 * Holds the shared state for the research pages: it passes through the game's research model, job
 * model and resource change stream, and carries SelectedTree from ResearchPage, which sets it, to
 * ResearchTreePage, which reads it.
 */
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;

namespace Belsavio.Pages.Research
{
	public class ResearchGroupModel
	{
		private readonly GameModel _game;

		public ResearchGroupModel(GameModel game)
		{
			this._game = game;
		}

		public AbilityLearningTree SelectedTree { get; set; }

		public ResearchModel ResearchModel
		{
			get { return _game.Research; }
		}

		public JobModel JobModel
		{
			get { return _game.Jobs; }
		}

		public INotifyItemChanged<RecoverableValueSet> ResourcesChanged
		{
			get { return _game.Repository.Resources; }
		}
	}
}
