/*
 * Shows the owner's display name only for Empire field details. For a null detail or any other
 * kind, the name group is hidden.
 */
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Field
{
    class FieldDetailNameView
    {
        Text _nameText;
        GameObject _nameGroup;

        public FieldDetailNameView(Text nameText, GameObject nameGroup)
        {
            _nameText = nameText;
            _nameGroup = nameGroup;
        }

        public FieldDetail Detail
        {
            set
            {
                if (value != null && value.Discriminator == FieldDetailType.Empire)
                {
                    // _nameGroup is already a GameObject, so .gameObject returns the same object.
                    _nameGroup.gameObject.SetActive(true);
                    _nameText.text = value.User.GetDisplayName();
                }
                else
                {
                    _nameGroup.gameObject.SetActive(false);
                }
            }
        }
    }
}
