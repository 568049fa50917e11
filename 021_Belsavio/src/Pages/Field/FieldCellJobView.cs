/*
 * A struct that turns a field detail into the job icon, the own-job info panel, and the barrier
 * and post-war effects on the shared effect view. Assigning null, a detail removed on the server,
 * or a detail with no enabled job that is not a no-war cell hides the icon, clears the panel and
 * removes both effects. Copies of the struct share the same referenced objects.
 */
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Field
{
	internal struct FieldCellJobView : IDisposable
	{
		private Image                       _jobImage;
		private List<Sprite>                _jobSprites;
		private FieldCellEffectView         _effector;
		private ContentControl				_jobInfoContentControl;

		public  FieldCellJobView( Image jobImage, List<Sprite> jobSprites, FieldCellEffectView effector, ContentControl jobInfo )
		{
			this._jobImage             = jobImage;
			this._jobSprites           = jobSprites;
			this._effector             = effector;
			this._jobInfoContentControl = jobInfo;
		}

		public FieldDetail Detail
		{
			set
			{
				if( this.IsDestroyed() ) return;

				var hasFieldJob = value as IFieldJob;
				// The early path also covers Dispose, which passes null through this setter.
				if( value == null || value.IsRemovedOnServer || ( hasFieldJob.HasAnyEnabledJob() == false && value.IsNoWar == false ) ) {
					this.HideJobImage();
					this._jobInfoContentControl.DataContext = null;
					this._effector.SetPostWar( null );
					this._effector.SetBarrier( false );
					return;
				}

				// バリア
				var isBarriered = hasFieldJob.IsBarriered || value.IsNoWar;
				this._effector.SetBarrier( isBarriered );

				var isVictory = hasFieldJob.IsVictory;

				// 戦争跡
				this._effector.SetPostWar( isVictory );

				var job = hasFieldJob.JobCollection;
				if( job != null ) {
					// The detail's relationship becomes the two-digit variation and the job
					// discriminator the three-digit id. For example, discriminator 5 with
					// relationship 2 gives "JobType_00502".
					var imageId   = ( int )value.Relationship;
					this.SetCollectionJobImage( ( int )job.Discriminator, imageId, job );
					// The info panel is shown only for the viewer's own job; other owners' jobs
					// show the icon alone.
					if( job.Relationship == UserRelationship.Self ) {
						this._jobInfoContentControl.DataContext = new FieldCellJobInfoContentModel( job );
					} else {
						this._jobInfoContentControl.DataContext = null;
					}
				} else {
					this.HideJobImage();
					this._jobInfoContentControl.DataContext = null;
				}
			}
		}

		private void SetCollectionJobImage( int imageId, int variationId, Job job )
		{
			if( this.IsDestroyed() ) return;

			var spriteName = string.Format( "JobType_{0:D3}{1:D2}", imageId, variationId );
			this._jobImage.SetSprite( this._jobSprites, spriteName );
		}

		/// <summary>
		/// True for a default-constructed struct, and also once the Image component has been
		/// destroyed, because Unity objects compare equal to null after destruction.
		/// </summary>
		private bool IsDestroyed()
		{
			return this._jobImage == null;
		}

		private void HideJobImage()
		{
			if( this._jobImage.gameObject.activeSelf ) {
				this._jobImage.gameObject.SetActive( false );
			}
		}

		public void Dispose()
		{
			this.Detail = null;
			this._jobInfoContentControl.DataContext = null;
		}
	}
}
