/*
 * Runs the opening sequence as a task state machine: an opening or transmigrate drama, then hero
 * selection, the summon movie, and the salute drama, until End. Each state first writes its own
 * OpeningState into the InitializeHero argument, so the sequence can resume from arg.State. Hero
 * selection stores the chosen template id in that argument, and the salute drama reads it back.
 * The background group is shown while the player picks a hero, and the summon group is shown from
 * the movie onward. The returned task yields the selected template id.
 */
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.Loader;
using Belsavio.Common;
using Belsavio.ResourceModel;
using TaskNavigation.Behaviours;
using UnityEngine;
using TaskStateMachine;
using UniRx;
using Belsavio.DataModels;
using static Belsavio.Models.OpeningProgress;
using Belsavio.Models.Login.Progress;
using UnityEngine.UI;
using Belsavio.Dialog;


namespace Belsavio.Pages.Startup{
	/// <summary>
	/// 　Story modelクラスに対応する、Opening用汎用PageView
	/// </summary>
	[DataContextType(typeof(StartupHeroSelectionPageModel))]
	public partial class StartupHeroSelectionPage : PageViewBase<MainScene>, IComposite, IAssetConsumer, IAudioConsumer, IDialogUser
	{
		[SerializeField]
		private StartupHeroSelectionView _startupHeroSelectionView;
		[SerializeField]
		private RectTransform _backgroundGroup;
		[SerializeField]
		private RawImage _backgroundRawImage;
		[SerializeField]
		private RectTransform _summonGroup;
		public const int BackgroundImageId = 10001;

		protected override void StartInternal()
		{
			this._backgroundRawImage.SetPageBackgroundTextureAsync(this.GetAssetManager(), BackgroundImageId).FireAndForget();
		}

		/// <summary>
		/// The run starts at arg.State, so a caller that resumes mid-opening skips the states
		/// already done, and both drama states lead into HeroSelection. If it resumes at
		/// SummonMovie or SaluteDrama, arg.TemplateId must already hold a value, because the salute
		/// step and the final result read its Value.
		/// </summary>
		public Task<int> AwaitItemClick(StartupResourcesManager startupAssets, InitializeHero arg, CancellationToken ct)
		{
			var model = (StartupGroupModel)this.DataContext;
			var stateMachine = new TaskStateMachine.StateMachine();
			stateMachine.Add((int)OpeningState.OpeningDrama, ct0 => { 
					arg.State = OpeningState.OpeningDrama;
					return this.OpeningDramaAsync(startupAssets, ct0); }, (int)OpeningState.HeroSelection);
			stateMachine.Add((int)OpeningState.TransmigrateDrama, ct0 => { 
					arg.State = OpeningState.TransmigrateDrama;
					return this.TransmigrateDramaAsync(startupAssets, ct0); }, (int)OpeningState.HeroSelection);
			stateMachine.Add((int)OpeningState.HeroSelection, ct0 => { 
					arg.State = OpeningState.HeroSelection;
					return this.HeroSelectionAsync(ct0)
						.OnSuccess(r => arg.TemplateId = r.TemplateId); }, (int)OpeningState.SummonMovie);
			stateMachine.Add((int)OpeningState.SummonMovie, ct0 => { 
					arg.State = OpeningState.SummonMovie;
					return this.SummonMovieAsync(model.MovieVolume, ct0); }, (int)OpeningState.SaluteDrama);
			stateMachine.Add((int)OpeningState.SaluteDrama, ct0 => { 
					arg.State = OpeningState.SaluteDrama;
					// The salute state records End in arg on success, which matches finishState,
					// so the stored progress shows a finished opening.
					return this.SaluteDramaAsync(startupAssets, arg.TemplateId.Value, ct0)
						.OnSuccess(() => { OpeningState x = OpeningState.End; arg.State = x; return x; }); }, (int)OpeningState.End);
			return stateMachine
				.RunAsync(ct: ct, initState: (int)arg.State, finishState: (int)OpeningState.End)
				.OnSuccess(() => arg.TemplateId.Value);
		}

		/// <summary>
		/// The opening and transmigrate states use the same drama lookup; they differ only in which
		/// state they record in arg.
		/// </summary>
		private Task OpeningDramaAsync(StartupResourcesManager startupAssets, CancellationToken ct)
		{
			var dramaManager = this.GetDataBagValue<DramaManager>();
			return Task.WhenAll(dramaManager.PlayDramaAsync(startupAssets.GetFirstAvailableDrama(2), ct));
		}

		private Task TransmigrateDramaAsync(StartupResourcesManager startupAssets, CancellationToken ct)
		{
			var dramaManager = this.GetDataBagValue<DramaManager>();
			return Task.WhenAll(dramaManager.PlayDramaAsync(startupAssets.GetFirstAvailableDrama(2), ct));
		}

		private Task<HeroSelectionResult> HeroSelectionAsync(CancellationToken ct)
		{
			// The background is shown before the view starts waiting for a click, so it is visible
			// during the whole choice.
			this._backgroundGroup.gameObject.SetActive(true);
			var model = (StartupGroupModel)this.DataContext;
			return this._startupHeroSelectionView.AwaitItemClick(model.CreateStartupHeroSelectionViewModel(), "HeroSelection", ct);
		}

		private Task SaluteDramaAsync(StartupResourcesManager startupAssets, int templateId, CancellationToken ct)
		{
			// The same group swap as SummonMovieFinished, repeated here so the summon group also
			// shows when a run resumes straight at SaluteDrama and the movie never played.
			this._summonGroup.gameObject.SetActive(true);
			this._backgroundGroup.gameObject.SetActive(false);
			var dramaManager = this.GetDataBagValue<DramaManager>();
			var drama = startupAssets.GetStartupDrama(templateId);
			return dramaManager.PlayDramaAsync(drama, ct);
		}

		/// <summary>
		/// Plays the summon movie, then shows the summon group.
		/// </summary>
		private Task SummonMovieAsync(float movieVolume, CancellationToken ct)
		{
			// The group swap is chained to the success of the modal dialog task, so it happens
			// only after the movie dialog closes.
			var movie = this.GetDataBagValue<DialogModelFactory>().CreateMoviePlayer(AssetManagerExtensions.SummonedMovieName, movieVolume, false, false, false);
			return this.GetDialogGroup().ShowModalDialogAsync(movie, ct).OnSuccess(() => SummonMovieFinished());
		}

		private void SummonMovieFinished()
		{
			this._backgroundGroup.gameObject.SetActive(false);
			this._summonGroup.gameObject.SetActive(true);
		}
	}
}
