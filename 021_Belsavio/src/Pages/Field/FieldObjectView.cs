/*
 * Base for views that show a single GameObject for a field detail. Setting Detail cancels the
 * previous update token first. A null detail destroys the cached object and tells the subclass
 * null. A detail that is an object part is ignored, keeping the current object. Any other detail
 * gets a fresh token before OnDetailChanged runs, so subclasses can tie async loads to UpdateCt
 * and store results in ObjectCache.
 */
namespace Belsavio.Pages.Field
{
	using System;
	using System.Threading;
	using Belsavio.DataModels;
	using Belsavio.ResourceModel;
	using UnityEngine;

	abstract class FieldObjectView : IDisposable
	{
		protected readonly Transform ObjectGroup;
		protected readonly AssetManager AssetManager;
		protected readonly WorldType WorldType;
		CancellationTokenSource _updateCts;
		protected GameObject ObjectCache;

		public FieldObjectView(Transform objectGroup, WorldType worldType, AssetManager assetManager)
		{
			this.ObjectGroup = objectGroup;
			this.AssetManager = assetManager;
			this.WorldType = worldType;
		}

		public FieldDetail Detail
		{
			set
			{
				CancelPrevious();

				// 空は削除して return
				if (value == null)
				{
					DestroyObjectCache();
					OnDetailChanged(null);
					return;
				}

				// オブジェクトのパーツの場合は更新しない
				if (value.IsObjectPart)
					return;

				this._updateCts = new CancellationTokenSource();
				OnDetailChanged(value);
			}
		}

		protected abstract void OnDetailChanged(FieldDetail detail);

		protected void DestroyObjectCache()
		{
			if (this.ObjectCache != null)
			{
				GameObject.Destroy(this.ObjectCache);
				this.ObjectCache = null;
			}
		}

		void CancelPrevious()
		{
			if (this._updateCts != null)
			{
				this._updateCts.Cancel();
				this._updateCts = null;
			}
		}

		/// <summary>
		/// Reads the current token directly, so it throws when no update is in progress, including
		/// inside OnDetailChanged(null).
		/// </summary>
		protected CancellationToken UpdateCt { get { return this._updateCts.Token; } }

		public void Dispose()
		{
			// Setting Detail to null destroys the cached object and notifies the subclass before
			// the token is cleared.
			this.Detail = null;
			CancelPrevious();
		}
	}
}
