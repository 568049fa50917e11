using Belsavio.DataModels;
using Belsavio.ResourceModel;
using System.Threading;
using UnityEngine;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Field
{
	/// <summary>
	/// フィールドセル上の障害物オブジェクト
	/// </summary>
	internal class FieldCellObstacleObjectView : FieldObjectView
	{
		private int? _imageId;

		public FieldCellObstacleObjectView( Transform objectGroup, WorldType worldType, AssetManager assetManager ) : base( objectGroup, worldType, assetManager )
		{
		}

		protected override void OnDetailChanged( FieldDetail detail )
		{
			// A null detail forgets the image id but keeps any existing object.
			if( detail == null ) {
				this._imageId = null;
				return;
			}

			var obstacle = ( FieldDetailObstacle )detail;
			if( obstacle.DisplayType == FieldObstacleDisplayType.Background ) {
				this._imageId = null;
				this.DestroyObjectCache();
				return;
			}

			// Returns early when the same image id is set again and its prefab is loaded; a pending
			// load was cancelled with the previous detail, so it is started again.
			if( this._imageId == obstacle.ImageId && this.ObjectCache != null ) return;
			this._imageId = obstacle.ImageId;
			if( this.ObjectCache != null ) {
				this.DestroyObjectCache();
			}
			this.SetObstacleImage( obstacle.ImageId, this.WorldType, this.UpdateCt );
		}

		private void SetObstacleImage( int imageId, WorldType worldType, CancellationToken ct )
		{
			// The object cache is set only after the prefab loads. Cancellation through UpdateCt
			// leaves it empty.
			this.ObjectGroup.gameObject.CreateObstacleObjectPrefabAsync( this.AssetManager, imageId, worldType, ct ).OnSuccess( obj => {
				this.ObjectCache = obj;
			} ).FireAndForget();
		}
	}
}
