/*
 * Holds the chosen HeroSelectionResult and whether voice playback is allowed for a hero detail
 * view; the constructor sets both, and nothing changes them afterward.
 */
using WelneLio.ComponentModel;
using UniRx;
using Belsavio.DataModels;
using Belsavio.Pages;


namespace Belsavio.Pages.Startup
{
	public class StartupHeroSelectionDetailModel : DisposeOnDetachingBindableBase
	{
		public StartupHeroSelectionDetailModel(bool isVoicePlayable, HeroSelectionResult result)
		{
			this.Result = result;
			this.IsVoicePlayable = isVoicePlayable;
		}

		public HeroSelectionResult Result { get; private set; }
		
		public bool IsVoicePlayable {get; private set;}
	}
}
