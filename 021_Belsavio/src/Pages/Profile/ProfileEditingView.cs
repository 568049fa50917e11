/*
 * Shows the user's editable profile: thumbnail, memorial title, name and comment, each with a
 * change button, plus a return button. SetData checks the new source, lets the base class take it,
 * then pushes all four values into their controls and subscribes the name and comment buttons.
 * SourcePropertyChanged later refreshes only the value that changed. Name and comment edits are
 * handled here through dialogs. Icon, title and return clicks are only exposed as tasks for the
 * page and navigator to await.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using WelneLio;
using WelneLio.UI.Controls;
using UniRx;
using Belsavio.Dialog;
using Belsavio.Common;
using TaskNavigation.Navigatables.Dialogs;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Views.User;
using GeneratedCommon.Tasks;
using Belsavio.Models.Children;

namespace Belsavio.Pages.Profile
{
	/// <summary>
	/// ユーザー情報変更のView。
	/// </summary>
	[DataContextType(typeof(ProfileEditingViewModel))]
	public class ProfileEditingView : CommonView, IConsumableDialogUser, IAssetConsumer
	{
		[SerializeField]
		private Text _titleText;

		[SerializeField]
		private Text _iconHeaderText;

		[SerializeField]
		private ContentControl _userThumbnailContent;

		[SerializeField]
		private CommonButton _iconChangeButton;

		[SerializeField]
		private Text _memorialTitleHeaderText;

		[SerializeField]
		private Image _memorialTitleImage;

		[SerializeField]
		private Text _memorialTitleText;

		[SerializeField]
		private CommonButton _memorialTitleChangeButton;
		
		[SerializeField]
		private Text _nameHeaderText;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private CommonButton _nameChangeButton;
		
		[SerializeField]
		private Text _commentHeaderText;

		[SerializeField]
		private Text _commentText;

		[SerializeField]
		private CommonButton _commentChangeButton;
		
		[SerializeField]
		private CommonButton _returnButton;
		
		/// <summary>
		/// The fixed texts are localized once at initialization and do not depend on the model. The
		/// name button also gets a fixed object name.
		/// </summary>
		protected override void OnInitialized(CancellationToken ct)
		{
			_titleText.text = I2.Loc.ScriptLocalization.TermDefinition_ProfileEditingView.EditProfile;
			_iconHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ProfileEditingView.Icon;
			_memorialTitleHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.MemorialTitle;
			_nameHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ProfileEditingView.PlayerName;
			_commentHeaderText.text = I2.Loc.ScriptLocalization.TermDefinition_ProfileEditingView.Comment;
			_returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
			_nameChangeButton.Name = "NameChangeButton";
		}
		
		/// <summary>
		/// Called from SetData for every new model. The comment handler captures that model, and
		/// both subscriptions are kept in DataContextDisposables.
		/// </summary>
		private void OnDataInitialized(ProfileEditingViewModel data)
		{
			DataContextDisposables.Add(_nameChangeButton.Click.Subscribe(_ => this.GetConsumableDialogManager().ShowUserRenameAsync().FireAndForget()));
			DataContextDisposables.Add(_commentChangeButton.Click.Subscribe(_ => TaskHelper.StartCoroutine(UpdateCommentIterator(data), null).FireAndForget()));
		}

		[BindingProperty("UserThumbnail")]
		public UserThumbnailContentModel UserThumbnail
		{
			set { _userThumbnailContent.DataContext = value; }
		}

		/// <summary>
		/// A null title hides the icon and shows the localized "none" text. Otherwise the name is
		/// set at once, while the icon loads asynchronously through the asset manager and is
		/// cancelled by CancelOnUnsubscribed.
		/// </summary>
		[BindingProperty("MemorialTitle")]
		public MemorialTitleOutline MemorialTitle
		{
			set
			{
				if (value != null)
				{
					_memorialTitleImage.SetMemorialTitleIconAsync(this.GetAssetManager(), value, CancelOnUnsubscribed);
					_memorialTitleText.text = value.Name;
				}
				else
				{
					_memorialTitleImage.gameObject.SetActive(false);
					_memorialTitleText.text = I2.Loc.ScriptLocalization.TermDefinition_Common.None;
				}
			}
		}

		[BindingProperty("UserName")]
		public string UserName
		{
			set { _nameText.text = value; }
		}

		[BindingProperty("Comment")]
		public string Comment
		{
			set { _commentText.text = value; }
		}

		private IEnumerator UpdateCommentIterator(ProfileEditingViewModel model)
		{
			// A null Result means the input was cancelled, so the comment stays as it is. The
			// completion dialog appears only when the comment changed.
			var t = this.ShowUserProfileCommentUpdateDialogAsync(model.Comment);
			yield return t;
			
			if (t.Result == null)
			{
				yield break;
			}

			model.UpdateProfileCommentAsync(t.Result)
				.OnSuccess(changed => { if (changed) this.GetDialogGroup().ShowConfirmationMessageAsync(I2.Loc.ScriptLocalization.TermDefinition_ProfileEditingView.CommentHasBeenUpdated).FireAndForget(); }).FireAndForget();
		}

		/// <summary>
		/// Returns a task tied to the button's click stream and to ct; the navigator awaits it as a
		/// transition trigger.
		/// </summary>
		public Task AwaitProfileIconClick(CancellationToken ct)
		{
			return _iconChangeButton.Click.ToFirstTask(ct);
		}

		public Task AwaitMemorialTitleClick(CancellationToken ct)
		{
			return _memorialTitleChangeButton.Click.ToFirstTask(ct);
		}
		
		/// <summary>
		/// The return button is given the cancel sound before the wait begins, so a back click
		/// plays as a cancel.
		/// </summary>
		public Task AwaitReturn(CancellationToken ct)
		{
			_returnButton.Sound = SoundEffectNames.Cancel;
			return _returnButton.Click.ToFirstTask(ct);
		}

		public ProfileEditingViewModel ViewModel
		{
			get { return (ProfileEditingViewModel)DataContext; }
		}

		/// <summary>
		/// A null source is ignored and leaves the current display as it is. A source of any other
		/// type throws InvalidCastException naming both types. The base class receives the source
		/// first, and only after that are the controls filled and the buttons bound.
		/// </summary>
		protected override void SetData(object source)
		{
			// 型チェック
			if (source == null || this == null)
			{
				return;
			}

			var data = source as ProfileEditingViewModel;
			if (data == null)
			{
				throw new InvalidCastException(source.GetType() + " can't cast " + typeof(ProfileEditingViewModel));
			}

			// スーパー
			base.SetData(source);

			SetData(data);
		}

		/// <summary>
		/// Assigns the four bound properties straight from the model and then binds the button
		/// handlers.
		/// </summary>
		private void SetData(ProfileEditingViewModel data)
		{
			UserThumbnail = data.UserThumbnail;
			MemorialTitle = data.MemorialTitle;
			UserName = data.UserName;
			Comment = data.Comment;
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// スーパー
			base.OnPropertyChanged(sender, e);

			var data = DataContext as ProfileEditingViewModel;
			if (data == null)
			{
				return;
			}
		}

		/// <summary>
		/// Each known property name re-applies just that value from the current model; any other
		/// name changes nothing here. If the data context is not a ProfileEditingViewModel, nothing
		/// is updated.
		/// </summary>
		protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// スーパー
			base.SourcePropertyChanged(sender, e);

			var data = DataContext as ProfileEditingViewModel;
			if (data == null)
			{
				return;
			}

			if (e.PropertyName == "UserThumbnail")
			{
				UserThumbnail = data.UserThumbnail;
			}

			if (e.PropertyName == "MemorialTitle")
			{
				MemorialTitle = data.MemorialTitle;
			}

			if (e.PropertyName == "UserName")
			{
				UserName = data.UserName;
			}

			if (e.PropertyName == "Comment")
			{
				Comment = data.Comment;
			}
		}
	}
}
