/*
 * A selectable hero item in the startup hero list. When it starts, it reads its data context as a
 * StartupHeroSelectionContentModel, copies that model's Result into its own Result, and loads the
 * hero button sprite for the template's image id into _heroImage without waiting for it. This
 * binding runs once right away if a model is already set, and again on every data context change.
 * A change to a null context is ignored, so the previous result and sprite stay in place.
 */
using System;
using GeneratedCommon.Tasks;
using WelneLio;
using Belsavio.ResourceModel;
using UniRx;
using UnityEngine.UI;
using WelneLio.UI.Controls;
using UnityEngine;
using Belsavio.DataModels;
namespace Belsavio.Pages.Startup
{
	/// <summary>
	/// ヒーローを選択するViewで使用するアイテムのView.
	/// </summary>
	[DataContextType(typeof(StartupHeroSelectionContentModel))]
	public class StartupHeroSelectionContent : CommonTangible, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IViewResult<HeroSelectionResult>
	{
		[SerializeField]
		private Image _heroImage;

		Type IDataContextType.DataContextType
		{
			get { return typeof(StartupHeroSelectionContentModel); }
		}

		private void OnStart()
		{
			this.DataContextChanged.Subscribe(dc => {
				if(this.ViewModel == null) { 
					return;
				}
				SetBindingThis(this.ViewModel);
				SetTemplate(this.ViewModel == null ? null : this.ViewModel.Template);
			});

			if (this.ViewModel != null)
			{
				SetBindingThis(this.ViewModel);
				SetTemplate(this.ViewModel == null ? null : this.ViewModel.Template);
			}
		}

		public StartupHeroSelectionContentModel ViewModel
		{
			get { return (StartupHeroSelectionContentModel)this.DataContext; }
		}

		public HeroSelectionResult Result { get; private set; }

		protected override void StartInternal ()
		{
			base.StartInternal ();
			this.OnStart ();
		}

		private void SetBindingThis(StartupHeroSelectionContentModel value)
		{
			// The model's Result getter builds a new HeroSelectionResult on each read, so this
			// stores a snapshot taken at bind time.
			this.Result = value.Result;
		}

		private void SetTemplate(ValiantTemplate value)
		{
			// The sprite is set only when the asset load succeeds, and nothing awaits it, so the
			// image may appear a few frames after binding.
			this.GetAssetManager().GetStartupHeroSelectionButtonSpriteAsync(value.ImageId.Value)
				.OnSuccess(x => this._heroImage.SetSprite(x))
				.FireAndForget();
		}
	}
}
