/*
 * Supplies the movie dialog with its list entries and its playback volume. The entries are stored
 * in a NotifyRecord field and changed through SetProperty, which raises a cached PropertyChanged
 * event. The volume is read from the quest model.
 */
using System.ComponentModel;
using GeneratedCommon;
using I2.Loc;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using GraphTool;
using Belsavio.Models;
using Belsavio.ResourceModel;
namespace Belsavio
{
	public class ValiantMovieSelectionDialogModel : DisposeOnDetachingBindableBase
	{
		/// <summary>
		/// The struct field is passed by ref to SetProperty, so the update writes directly into
		/// this instance's record.
		/// </summary>
		private NotifyRecord _value;
		private QuestModel _questModel;
		public ValiantMovieSelectionDialogModel(QuestModel questModel)
		{
			_questModel = questModel;
			// Four fixed entries with banner ids 1 to 4. Both promotion movies are marked
			// horizontal and both opening movies use the default.
			ContentModels = new[]
			{
				new ValiantMovieSelectionContentModel(AssetManagerExtensions.PromotionMovieName, ScriptLocalization.TermDefinition_ValiantMovieSelectionDialog.PromotionMovieTitle, 1, true),
				new ValiantMovieSelectionContentModel(AssetManagerExtensions.OpeningMovieName, ScriptLocalization.TermDefinition_ValiantMovieSelectionDialog.OpeningMovieTitle, 2),
				new ValiantMovieSelectionContentModel(AssetManagerExtensions.Promotion2MovieName, ScriptLocalization.TermDefinition_ValiantMovieSelectionDialog.Promotion2MovieTitle, 3, true),
				new ValiantMovieSelectionContentModel(AssetManagerExtensions.Opening2MovieName, ScriptLocalization.TermDefinition_ValiantMovieSelectionDialog.Opening2MovieTitle, 4),
			};
		}

		/// <summary>
		/// Static, so one event-args instance is shared by every set of ContentModels on any
		/// instance.
		/// </summary>
		static readonly PropertyChangedEventArgs ContentModelsProperty = new PropertyChangedEventArgs(nameof(ContentModels));
		public ValiantMovieSelectionContentModel[] ContentModels { get { return _value.ContentModels; } set { SetProperty(ref _value.ContentModels, value, ContentModelsProperty); } }
		/// <summary>
		/// Read from the quest model on every access, so playback uses the volume current at click
		/// time.
		/// </summary>
		public float MovieVolume { get { return _questModel.MovieVolume; } }
		#region NotifyRecord
		struct NotifyRecord
		{
			public ValiantMovieSelectionContentModel[] ContentModels;
		}
		#endregion
	
		/// <summary>
		/// The movie list opened over the hero list; the movies are the same for every hero, and the volume is the player's.
		/// </summary>
		public ValiantMovieSelectionDialogModel(System.Collections.Generic.IEnumerable<Belsavio.DataModels.ValiantTemplateMaster> valiantTemplateMasters)
			: this(Belsavio.Pages.MainScene.Current.DialogModelFactory.QuestModel)
		{
		}
	}
}
