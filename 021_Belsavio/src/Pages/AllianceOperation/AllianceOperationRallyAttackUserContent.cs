/*
 * Shows one alliance member's rank icon, assignment icon, name, thumbnail and map position from an
 * AllianceMemberContentModel. At start it renders the model already present and subscribes to
 * DataContextChanged, so every later model is rendered by the same five setters. Icons load
 * asynchronously through the asset manager. The position button opens a field-position dialog from
 * a coroutine, and navigation to the map happens only when the dialog returns a position.
 */
using GeneratedCommon.Tasks;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio.Controls;
using Belsavio.DataModels;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using Belsavio.Views.Thumbnail;
using Belsavio.Views.User;
using System;
using System.Collections;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using UnityCoroutine = System.Collections.IEnumerator;


namespace Belsavio.Pages.AllianceOperation
{
	[DataContextType( typeof( AllianceMemberContentModel ) )]
	public class AllianceOperationRallyAttackUserContent
		: CommonView
		, IComposite, IDataContextType, IAssetConsumer, IFieldPositionNavigatableDialogUser, IGlobalPositionUser
	{
		#region Settings



		#endregion Settings


		#region Implementations


		#region define

		// ==================================================
		// define
		// ==================================================

		#endregion

		#region private-field

		// ==================================================
		// private-field
		// ==================================================

		[SerializeField]
		private Image _rankImage = null;

		[SerializeField]
		private Image _assignmentImage = null;

		[SerializeField]
		private Text _nameText = null;

		[SerializeField]
		private ContentControl _thumbnailContentControl = null;

		[SerializeField]
		private CommonButton _positionButton = null;

		#endregion


		#region Unity_Callback

		// ==================================================
		// Unity_Callback
		// ==================================================

		#endregion


		#region Event_Handler

		// ==================================================
		// Event_Handler
		// ==================================================

		#endregion


		#region public_method

		// ==================================================
		// public_method
		// ==================================================

		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof( AllianceMemberContentModel );
			}
		}

		public AllianceMemberContentModel ViewModel
		{
			get
			{
				return (AllianceMemberContentModel) DataContext;
			}
		}

		#endregion


		#region private_method

		// ==================================================
		// private_method
		// ==================================================

		private void OnStart()
		{
			// Re-renders every field each time the data context changes; a null model leaves the
			// previous display in place.
			this.DataContextChanged.Subscribe(
				dc =>
				{
					if( ViewModel == null )
					{
						return;
					}

					this.SetAllianceMembershipRank( ViewModel?.AllianceMembershipRank );
					this.SetAssignmentImageId( ViewModel?.AssignmentImageId );
					this.SetUserName( ViewModel?.UserName );
					this.SetThumbnail( ViewModel?.Thumbnail );
					this.SetPosition( ViewModel?.Position );
				}
			);

			// Renders a model that was assigned before this start-up code ran.
			if( ViewModel != null )
			{
				this.SetAllianceMembershipRank( ViewModel?.AllianceMembershipRank );
				this.SetAssignmentImageId( ViewModel?.AssignmentImageId );
				this.SetUserName( ViewModel?.UserName );
				this.SetThumbnail( ViewModel?.Thumbnail );
				this.SetPosition( ViewModel?.Position );
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();
		}

		private void SetAllianceMembershipRank(int? value)
		{
			// A null rank hides the icon; otherwise the icon is shown and its sprite is loaded
			// asynchronously from the rank value.
			_rankImage.gameObject.SetActive(value.HasValue);
			if (value.HasValue)
			{
				_rankImage.SetAllianceRankIconAsync( this.GetAssetManager(), value.Value );
			}
		}

		private void SetAssignmentImageId(int? value)
		{
			// A null id hides the assignment icon; otherwise it is shown and loaded asynchronously
			// from the id.
			_assignmentImage.gameObject.SetActive(value.HasValue);
			if (value.HasValue)
			{
				_assignmentImage.SetAllianceAssignmentIconAsync( this.GetAssetManager(), value.Value );
			}
		}

		private void SetUserName(string value)
		{
			_nameText.text = value;
		}

		private void SetThumbnail(object value)
		{
			// When the new model has the same thumbnail as the current UserThumbnailContentModel,
			// the control keeps its existing data context; anything else, including null, is
			// assigned.
			if (value is IUserThumbnailContentModel)
			{
				var model = value as IUserThumbnailContentModel;
				var dataContext = _thumbnailContentControl.DataContext as UserThumbnailContentModel;
				if (dataContext != null && model.IsThumbnailEquals(dataContext))
				{
					return;
				}
			}

			_thumbnailContentControl.DataContext = value;
		}

		private void SetPosition(GlobalPosition value)
		{
			_positionButton.Label = value.Position.Format();
			// The click subscription is added to DataContextDisposables and captures this position
			// value.
			DataContextDisposables.Add(
				_positionButton.Click.Subscribe(
					_ =>
					{
						TaskHelper.StartCoroutine( ShowFieldPositionNavigatableDialogIterator( value ) ).FireAndForget();
					}
				)
			);
		}

		private UnityCoroutine ShowFieldPositionNavigatableDialogIterator( GlobalPosition value )
		{
			Task<GlobalPosition> t = this.ShowFieldPositionNavigatableDialogAsync( value.Format(), value.Position, false, value.WorldId );
			yield return t;
			// A null result means the dialog returned no position, so nothing navigates; otherwise
			// navigation uses this view's navigation token.
			if( t.Result == null )
			{
				yield break;
			}
			yield return this.NavigateToFieldPositionAsync( t.Result, this.GetNavigationToken() );
		}

		#endregion

		#endregion Implementations
	}
}
