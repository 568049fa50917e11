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

		public Task<int> AwaitItemClick(StartupResourcesManager startupAssets, InitializeHero arg, CancellationToken ct)
		{
			var model = (StartupGroupModel)this.DataContext;
			var stateMachine = new TaskStateMachine.StateMachine();
			// Each state writes itself into arg.State before running, so a restart resumes from
			// the last state reached rather than from the opening.
			stateMachine.Add((int)OpeningState.Encounter, ct0 => { 
					arg.State = OpeningState.Encounter;
					// Encounter and Transmigrate both lead to HeroSelection; which one runs
					// depends only on the initial state in arg.State.
					return this.OpeningDramaAsync(startupAssets, ct0); }, (int)OpeningState.HeroSelection);
			stateMachine.Add((int)OpeningState.Transmigrate, ct0 => { 
					arg.State = OpeningState.Transmigrate;
					return this.TransmigrateDramaAsync(startupAssets, ct0); }, (int)OpeningState.HeroSelection);
			stateMachine.Add((int)OpeningState.HeroSelection, ct0 => { 
					arg.State = OpeningState.HeroSelection;
					// The chosen template id is stored in arg only on success, so a cancelled
					// selection leaves arg.TemplateId unchanged.
					return this.HeroSelectionAsync(ct0)
						.OnSuccess(r => arg.TemplateId = r.TemplateId); }, (int)OpeningState.Summon);
			stateMachine.Add((int)OpeningState.Summon, ct0 => { 
					arg.State = OpeningState.Summon;
					return this.SummonMovieAsync(model.MovieVolume, ct0); }, (int)OpeningState.Salute);
			stateMachine.Add((int)OpeningState.Salute, ct0 => { 
					arg.State = OpeningState.Salute;
					// Salute reads arg.TemplateId.Value, so entering this state with no template
					// id set will throw; it relies on HeroSelection having run in this or an
					// earlier attempt.
					return this.SaluteDramaAsync(startupAssets, arg.TemplateId.Value, ct0)
						.OnSuccess(() => { OpeningState x = OpeningState.Completed; arg.State = x; return x; }); }, (int)OpeningState.Completed);
			// Completes with the selected template id once the machine reaches Completed; a run
			// that starts at Completed returns the stored id straight away.
			return stateMachine
				.RunAsync(ct: ct, initState: (int)arg.State, finishState: (int)OpeningState.Completed)
				.OnSuccess(() => arg.TemplateId.Value);
		}

		private Task OpeningDramaAsync(StartupResourcesManager startupAssets, CancellationToken ct)
		{
			var dramaManager = this.GetDataBagValue<DramaManager>();
			// Both opening paths play the same drama, found by GetFirstAvailableDrama(2).
			return Task.WhenAll(dramaManager.PlayDramaAsync(startupAssets.GetFirstAvailableDrama(2), ct));
		}

		private Task TransmigrateDramaAsync(StartupResourcesManager startupAssets, CancellationToken ct)
		{
			var dramaManager = this.GetDataBagValue<DramaManager>();
			return Task.WhenAll(dramaManager.PlayDramaAsync(startupAssets.GetFirstAvailableDrama(2), ct));
		}

		private Task<HeroSelectionResult> HeroSelectionAsync(CancellationToken ct)
		{
			// The background is shown here and hidden again when the salute starts.
			this._backgroundGroup.gameObject.SetActive(true);
			var model = (StartupGroupModel)this.DataContext;
			return this._startupHeroSelectionView.AwaitItemClick(model.CreateStartupHeroSelectionViewModel(), "HeroSelection", ct);
		}

		private Task SaluteDramaAsync(StartupResourcesManager startupAssets, int templateId, CancellationToken ct)
		{
			// Switches from the selection background to the summon group before the salute drama
			// plays.
			this._summonGroup.gameObject.SetActive(true);
			this._backgroundGroup.gameObject.SetActive(false);
			var dramaManager = this.GetDataBagValue<DramaManager>();
			var drama = startupAssets.GetStartupDrama(templateId);
			return dramaManager.PlayDramaAsync(drama, ct);
		}

		private void SummonMovieFinished()
		{
			this._backgroundGroup.gameObject.SetActive(false);
			this._summonGroup.gameObject.SetActive(true);
		}
	}
}
