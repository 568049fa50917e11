/*
 * Shows a cell's grade number over a background chosen from the viewer's relationship to the
 * owner. A null grade hides the group, and Dispose hides it as well.
 */
using Belsavio.DataModels;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
	internal class FieldCellGradeView : IDisposable
	{
		private GameObject    _gradeGroup;
		private Text          _gradeText;
		private Image         _relationImage;
		private Sprite[]      _relationSprites;

		public  FieldCellGradeView( GameObject gradeGroup, Text gradeText, UnityEngine.UI.Image relationImage, UnityEngine.Sprite[] relationSprites )
		{
			this._gradeGroup     = gradeGroup;
			this._gradeText      = gradeText;
			this._relationImage  = relationImage;
			this._relationSprites = relationSprites;
		}

		public bool IsVisible
		{
			get { return this._gradeGroup.activeSelf; }
		}

		/// <summary>
		/// The background index is 1 for Self, 2 for Allied and 3 otherwise, and isAbsent overrides
		/// it to 0. For example, an Allied grade gives "GradeBG_02" and an absent one gives
		/// "GradeBG_00".
		/// </summary>
		public void SetGrade( int? grade, UserRelationship r, bool isNpc, bool isAbsent = false )
		{
			// SetActive is called only when the visibility actually changes.
			if( this._gradeGroup.activeSelf != grade.HasValue ) {
				this._gradeGroup.SetActive( grade.HasValue );
			}
			if( grade.HasValue == false ) return;

			this._gradeText.text = grade.ToString();

			var index = 1;
			switch( r ) {
				case UserRelationship.Self:
					index = 1;
					break;
				case UserRelationship.Allied:
					index = 2;
					break;
				default:
					index = 3;
					break;
			}
			if( isAbsent ) {
				index = 0;
			}

			var spriteName = string.Format( "GradeBG_{0:D2}", index );
			this._relationImage.SetSprite( this._relationSprites, spriteName );
		}

		public void Dispose()
		{
			if( this._gradeGroup.activeSelf ) {
				this._gradeGroup.SetActive( false );
			}
		}
	}
}
