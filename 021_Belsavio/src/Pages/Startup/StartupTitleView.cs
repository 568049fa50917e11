using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using TaskNavigation;
using TaskNavigation.Navigatables.Dialogs;
using WelneLio;
using WelneLio.Support.Unity;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Startup
{
	[DataContextType(typeof(StartupTitlePageModel))]
	public class StartupTitleView : CommonView, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer, IDialogUser
	{
		[SerializeField]
		private Animator _backgroundAnimator;
		[SerializeField]
		private Animator _titleLogoAnimator;
		[SerializeField]
		private List<Image> _titleLogoImage;
		[SerializeField]
		private CommonButton _startButton;
		[SerializeField]
		private Text _versionText;
		[SerializeField]
		private Text _userCodeText;
		[SerializeField]
		private CommonButton _facebookLoginButton;
		[SerializeField]
		private CommonButton _accountButton;
		[SerializeField]
		private CommonButton _officialSiteButton;
		[SerializeField]
		private CommonButton _cacheClearButton;

		Type IDataContextType.DataContextType { get { return typeof(StartupTitlePageModel); } }
        
		protected override void StartInternal()
		{
			base.StartInternal();
	    
			var camera = GameObject.FindGameObjectWithTag("BackgroundCamera");
			camera.GetComponent<Camera>().backgroundColor = Color.black;
			_facebookLoginButton.Label = I2.Loc.ScriptLocalization.TermDefinition_StartupTitleView.FacebookLogin;
			_accountButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Account;
			_officialSiteButton.Label = I2.Loc.ScriptLocalization.TermDefinition_StartupTitleView.OfficialSite;
			_cacheClearButton.Label = I2.Loc.ScriptLocalization.TermDefinition_StartupTitleView.CacheClear;
	    
			_startButton.Sound = SoundEffectNames.Ok;

			foreach (var image in _titleLogoImage)
			{
				image.SetStartupTitleLogoSpriteAsync(this.GetAssetManager()).FireAndForget();
			}
			
			_facebookLoginButton.gameObject.SetActive(!IsTorvatra);
			_officialSiteButton.gameObject.SetActive(!IsTorvatra);
		}
		
		bool IsTorvatra
		{
			get
			{
#if TORVATRA
				return true;
#else
				return false;
#endif
			}
		}
		
        private void OnDataInitialized(StartupTitlePageModel data)
		{
	        DataContextDisposables.Add(_officialSiteButton.Click.Subscribe(() =>
			{
				Application.OpenURL(I2.Loc.ScriptLocalization.TermDefinition_Common.OfficialUrl);
			}));
			DataContextDisposables.Add(_cacheClearButton.Click.Subscribe(()=> 
			{
				var message = I2.Loc.ScriptLocalization.TermDefinition_StartupTitleView.WouldYouLikeToDeleteCacheThatIsStoredInTheDevice;
				this.GetDialogGroup().ShowWarningMessageAsync(message, CancelOnDestroy).OnSuccess(result => 
				{
					if (result)
					{
						data.ClearMasterStorage();
					}
				}).FireAndForget();
			}));
			StartInitialAnimationIterator(CancelOnDestroy).StartCoroutine().FireAndForget();
        }
		
		private IEnumerator StartInitialAnimationIterator(CancellationToken ct)
		{
			_backgroundAnimator.SetTrigger("Start");
			yield return TaskHelper.Delay(2, this, ct);
			if (ct.IsCancellationRequested) yield break;
			this.PlayTitleCall();
			_titleLogoAnimator.SetTrigger("Start");
		}

		[BindingProperty("ClientVersion")]
		public string ClientVersion
		{
			set
			{
				_versionText.text = "Ver." + value;
			}
		}

		[BindingProperty("UserCode")]
		public string UserCode
		{
			set
			{
				_userCodeText.text = string.IsNullOrEmpty(value)
					? string.Empty
					: string.Format(I2.Loc.ScriptLocalization.TermDefinition_StartupTitleView.PlayerCodeFormat, value);
			}
		}

		internal Task AwaitClickStartButton(CancellationToken ct)
		{
			return _startButton.Click.ToFirstTask(ct);
		}

		internal IObservable<ViewEventPattern> PortableAccountButtonClicked
		{
			get
			{
				return _accountButton.Click;
			}
		}

		internal IObservable<ViewEventPattern> FacebookLoginButtonClicked
		{
			get { return _facebookLoginButton.Click; }
		}

		internal Task<IObservable<ViewEventPattern>> CreateDevelopmentButtonAsync
		{
			get
			{
				return this.GetAssetManager().Development.LoadAsync<GameObject>("DevelopmentButton")
					.OnSuccess(prefab =>
					{
						if (this == null) throw new TaskCanceledException();
						var button = prefab.Create<CommonButton>(gameObject);
						button.GetComponent<RectTransform>().anchoredPosition = new Vector2(22f, 160f);
						return button.Click;
					});
			}
		}

		public StartupTitlePageModel ViewModel
		{
			get
			{
				return (StartupTitlePageModel)DataContext;
			}
		}

		protected override void SetData(object source)
		{
			if (source == null || this == null)
			{
				return;
			}

			var data = source as StartupTitlePageModel;

			if (data == null)
			{
				throw new InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Startup.StartupTitlePageModel");
			}
			base.SetData(source);
			SetData(data);
		}

		private void SetData(StartupTitlePageModel data)
		{
			this.ClientVersion = data.ClientVersion;
			UserCode = data.UserCode;
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var data = DataContext as StartupTitlePageModel;
			if (data == null)
			{
				return;
			}

		}

		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var data = DataContext as StartupTitlePageModel;
			if (data == null)
			{
				return;
			}

			if (e.PropertyName == "ClientVersion")
			{
				ClientVersion = data.ClientVersion;
			}
			if (e.PropertyName == "UserCode")
			{
				UserCode = data.UserCode;
			}

		}
	}
}
