/*
 * A struct that gives the NPC empire info control a new model for each live detail, and clears it
 * for null or a detail removed on the server.
 */
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.UI;
using System;
using UnityEngine;
using UnityEngine.UI;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.Field
{
	internal struct FieldCellNpcEmpireView : IDisposable
	{
		private FieldCellEffectView         _effector;
		private ContentControl				_npcEmpireInfoContentControl;

		public  FieldCellNpcEmpireView( FieldCellEffectView effector, ContentControl npcEmpireInfo )
		{
			this._effector             = effector;
			this._npcEmpireInfoContentControl = npcEmpireInfo;
		}

		public FieldDetailNpcEmpire Detail
		{
			set
			{
				if( this.IsDestroyed() ) return;

				if( value == null || value.IsRemovedOnServer ) {
					this._npcEmpireInfoContentControl.DataContext = null;
				} else {
					this._npcEmpireInfoContentControl.DataContext = new FieldCellNpcEmpireInfoContentModel( value );
				}
			}
		}

		/// <summary>
		/// True for a default-constructed struct whose control was never set, so the setter becomes
		/// a no-op.
		/// </summary>
		private bool IsDestroyed()
		{
			return this._npcEmpireInfoContentControl == null;
		}

		/// <summary>
		/// Routes through the setter, then clears the DataContext again directly.
		/// </summary>
		public void Dispose()
		{
			this.Detail = null;
			this._npcEmpireInfoContentControl.DataContext = null;
		}
	}
}
