/*
 * Shows one alliance's profile from the bound AllianceProfilePageModel. SetData fills every field
 * at once and starts an async load of the symbol image. Later property changes update only the
 * achievement list and whether joining is allowed. The page that drives this view listens to the
 * exposed button streams, awaits the edit, return and memorial-title clicks, and may call
 * ShowFooterMenu. The footer stays hidden until then.
 */
using System;
using System.ComponentModel;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	/// <summary>
	/// An alliance's profile, bound to an AllianceProfilePageModel: symbol, tag, name, leader,
	/// members, memorial title and achievements, with the join, members and achievement buttons of
	/// the footer menu.
	/// </summary>
	[DataContextType(typeof(AllianceProfilePageModel))]
	public class AllianceProfileView : CommonView, IDataContextType, IAssetConsumer
	{
		[SerializeField]
		Text _titleText;

		[SerializeField]
		Image _symbolImage;

		[SerializeField]
		Text _tagText;

		[SerializeField]
		Text _nameText;

		[SerializeField]
		Text _leaderText;

		[SerializeField]
		Text _memberCountText;

		[SerializeField]
		Text _descriptionText;

		[SerializeField]
		CommonButton _memorialTitleButton;

		[SerializeField]
		Text _memorialTitleText;

		[SerializeField]
		ListView _achievementListView;

		[SerializeField]
		GameObject _footerMenu;

		[SerializeField]
		CommonButton _membersButton;

		[SerializeField]
		CommonButton _joinButton;

		[SerializeField]
		CommonButton _achievementButton;

		[SerializeField]
		CommonButton _editButton;

		[SerializeField]
		CommonButton _returnButton;

		Type IDataContextType.DataContextType => typeof(AllianceProfilePageModel);

		public AllianceProfilePageModel ViewModel => (AllianceProfilePageModel)DataContext;

		/// <summary>
		/// The raw click streams are exposed so the caller can react to every click, unlike the
		/// Await methods, which each return a single task.
		/// </summary>
		public IObservable<ViewEventPattern> MembersButtonClick => _membersButton.Click;

		public IObservable<ViewEventPattern> JoinButtonClick => _joinButton.Click;

		public IObservable<ViewEventPattern> AchievementButtonClick => _achievementButton.Click;

		protected override void OnInitialized(CancellationToken ct)
		{
			_membersButton.Label = ScriptLocalization.TermDefinition.AllianceMember;
			_joinButton.Label = ScriptLocalization.TermDefinition.JoinApplication;
			_achievementButton.Label = ScriptLocalization.TermDefinition.Achievement;
			_editButton.Label = ScriptLocalization.TermDefinition.EditProfile;
			_returnButton.Label = ScriptLocalization.TermDefinition_Common.Back;
			// Hidden at start, so the footer appears only after ShowFooterMenu.
			_footerMenu.SetActive(false);
		}

		/// <summary>
		/// The footer menu is for a profile viewed from outside the alliance.
		/// </summary>
		public void ShowFooterMenu()
		{
			_footerMenu.SetActive(true);
		}

		public Task AwaitEdit(CancellationToken ct)
		{
			_editButton.Sound = SoundEffectNames.Ok;
			return _editButton.Click.ToFirstTask(ct);
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		/// <summary>
		/// Answers the alliance whose memorial title was clicked.
		/// </summary>
		public Task<AllianceDetail> AwaitMemorialTitle(CancellationToken ct)
		{
			// ViewModel.Detail is read when the click arrives, so it reflects the model bound at
			// that moment.
			return _memorialTitleButton.Click.ToFirstTask(ct).OnSuccess(() => ViewModel.Detail);
		}

		[BindingProperty("Achievements")]
		public AllianceProfileAchievementContentModel[] Achievements
		{
			set { _achievementListView.DataContext = value; }
		}

		[BindingProperty("CanJoinAlliance")]
		public bool CanJoinAlliance
		{
			// The join button stays visible and is only made non-interactive.
			set { _joinButton.Interactable = value; }
		}

		protected override void SetData(object source)
		{
			if (source == null || this == null)
			{
				// A null source leaves the view as it is.
				return;
			}

			var newVm = source as AllianceProfilePageModel;
			if (newVm == null)
			{
				throw new InvalidCastException(source.GetType().ToString() + " can't cast " + typeof(AllianceProfilePageModel));
			}

			base.SetData(source);
			SetData(newVm);
		}

		private void SetData(AllianceProfilePageModel data)
		{
			var outline = data.Outline;
			_titleText.text = outline.GetDisplayName();
			// The symbol loads asynchronously and is not awaited, with CancelOnDestroy passed as
			// its token; the remaining fields are set right away.
			_symbolImage.SetAllianceSymbolAsync(this.GetAssetManager(), outline.IconImageId, CancelOnDestroy);
			_tagText.text = outline.GetDisplayAllianceTag();
			_nameText.text = outline.Name;
			_leaderText.text = data.Leader.Name;
			_memberCountText.text = data.MemberCount;
			_descriptionText.text = data.Detail.Description;
			// The memorial button is hidden when there is no title, and its text is touched only
			// when there is one.
			_memorialTitleButton.gameObject.SetActive(data.MemorialTitle != null);
			if (data.MemorialTitle != null)
			{
				_memorialTitleText.text = data.MemorialTitle.Name;
			}
			_editButton.gameObject.SetActive(data.CanEditProfile);
			// These two go through the binding setters, the same path SourcePropertyChanged uses.
			Achievements = data.Achievements;
			CanJoinAlliance = data.CanJoinAlliance;
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var viewModel = DataContext as AllianceProfilePageModel;
			if (viewModel == null)
				return;

			// Other fields are not refreshed on change; a new model has to be set to update them.
			switch (e.PropertyName)
			{
				case "Achievements":
					Achievements = viewModel.Achievements;
					break;
				case "CanJoinAlliance":
					CanJoinAlliance = viewModel.CanJoinAlliance;
					break;
			}
		}
	}
}
