/*
 * Shows a grade number on a background sprite chosen by the relationship to the user, or hides the
 * grade group when there is no grade.
 */
using WelneLio;
using Belsavio.DataModels;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    class FieldDetailGradeView
    {
        GameObject _gradeGroup;
        Text _gradeText;
        Image _relationImage;
        Sprite[] _relationSprites;

        public FieldDetailGradeView(GameObject gradeGroup, Text gradeText, Image relationImage, Sprite[] relationSprites)
        {
            _gradeGroup = gradeGroup;
            _gradeText = gradeText;
            _relationImage = relationImage;
            _relationSprites = relationSprites;
        }

        public void SetGrade(int? grade, UserRelationship r)
        {
            _gradeGroup.SetActive(grade.HasValue);

            if (!grade.HasValue)
            {
                return;
            }

            // A nullable that holds a value prints just the number; for example, 12 gives "12".
            _gradeText.text = grade.ToString();

            var imageId = 1;
			// Self maps to 1, Other to 2, and Allied or any other value to 3. The sprite name pads
			// this to two digits, so Other gives "GradeBG_02".
			switch(r)
			{
				case UserRelationship.Self:
				    imageId = 1;
					break;
				case UserRelationship.Other:
					imageId = 2;
					break;
				case UserRelationship.Allied:
				default:
					imageId = 3;
					break;
			}

            var spriteName = string.Format("GradeBG_{0:D2}", imageId);
            _relationImage.SetSprite(_relationSprites, spriteName);
        }

        public void Deactivate()
        {
            _gradeGroup.SetActive(false);
        }
    }
}
