/*
 * Holds one icon and two flags for its grid cell: IsSelected for the highlight and IsEquiped for
 * the icon currently set on the profile. Both flags start from the constructor's isSelected. After
 * that, only Select and Equip change them, and SetProperty raises the notifications the cell view
 * listens to.
 */
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.Profile
{
    public class ProfileUserIconSelectionContentModel : DisposeOnDetachingBindableBase
    {
        bool _isSelected;
        public ProfileUserIconSelectionContentModel(Icon userIcon, bool isSelected)
        {
            UserIcon = userIcon;
            IsSelected = isSelected;
            // The initially selected icon is also treated as the equipped one.
            IsEquiped = isSelected;
        }

        public Icon UserIcon { get; private set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            private set { SetProperty(ref _isSelected, value); }
        }

        bool _isEquiped;
        public bool IsEquiped
        {
            get { return _isEquiped; }
            private set { SetProperty(ref _isEquiped, value); }
        }

        public void Select(bool isSelected)
        {
            IsSelected = isSelected;
        }

        public void Equip(bool isEquiped)
        {
            IsEquiped = isEquiped;
        }
    }
}
