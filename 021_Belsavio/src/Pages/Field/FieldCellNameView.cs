/*
 * Shows or hides a cell's owner name. The name appears only for NPC empires, or for empire cells
 * when recording mode is off, and the text comes from the shortened display-name cache.
 */
using Belsavio.DataModels;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	internal class FieldCellNameView : IDisposable
	{
		private Text                    _nameText;
		private GameObject              _nameGroup;
		private bool                    _isRecordingMode;
		private ShortenedDisplayNameCache _displayNameCache;

		public  FieldCellNameView( Text nameText, GameObject nameGroup, bool isRecordingMode, ShortenedDisplayNameCache displayNameCache )
		{
			this._nameText           = nameText;
			this._nameGroup          = nameGroup;
			this._isRecordingMode    = isRecordingMode;
			this._displayNameCache   = displayNameCache;

			// Starts hidden by running the null path of Detail.
			this.Reset();
		}

		public FieldDetail Detail
		{
			set
			{
				// With recording mode on, only NpcEmpire cells show a name; with it off, Empire
				// cells do too.
				var isNpc = value != null && ( value.Discriminator == FieldDetailType.NpcEmpire || ( value.Discriminator == FieldDetailType.Empire && this._isRecordingMode == false ) );
				if( isNpc ) {
					if( this._nameGroup.gameObject.activeSelf == false ) {
						this._nameGroup.gameObject.SetActive( true );
					}
					// When the cache is null, as after Dispose, the group is still shown but the
					// text keeps its previous value.
					if( this._displayNameCache != null ) {
						this._nameText.text = this._displayNameCache.Get( value.User );
					}
				} else if( this._nameGroup.gameObject.activeSelf ) {
					this._nameGroup.gameObject.SetActive( false );
				}
			}
		}

		public void Reset()
		{
			this.Detail = null;
		}

		public void Dispose()
		{
			this._displayNameCache = null;
		}
	}
}
