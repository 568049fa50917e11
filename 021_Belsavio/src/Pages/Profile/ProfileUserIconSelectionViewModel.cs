/*
 * Tracks which of the user's icons is highlighted and which is equipped, and sends an equip to
 * ProfileModel. The constructor builds one content model per icon through ToContentModels.
 * Materialising it with ToArray makes the iterator run and set SelectedUserIcon and
 * EquipedUserIcon as a side effect. Select moves the highlight between content models. EquipAsync
 * sends the highlighted icon's ImageId and, once that succeeds, moves the equipped flag.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Children;

namespace Belsavio.Pages.Profile
{
    public class ProfileUserIconSelectionViewModel : BindableBase
    {
        ProfileModel _model;
        public ProfileUserIconSelectionViewModel(ProfileModel model, IEnumerable<Icon> userIcons, int selectedUserIconId)
        {
            _model = model;
            // ToArray is needed because ToContentModels is a lazy iterator. Without it,
            // SelectedUserIcon and EquipedUserIcon would stay unset until something enumerated the
            // list, and each enumeration would build new models.
            ContentModels = ToContentModels(userIcons, selectedUserIconId).ToArray();
        }

        IEnumerable<ProfileUserIconSelectionContentModel> _contentModels;
        public IEnumerable<ProfileUserIconSelectionContentModel> ContentModels
        {
            get { return _contentModels; }
            private set { SetProperty(ref _contentModels, value); }
        }

        IEnumerable<ProfileUserIconSelectionContentModel> ToContentModels(IEnumerable<Icon> userIcons, int selectedUserIconId)
        {        
            foreach(var item in userIcons)
            {
                // Icons are matched by ImageId. If none matches, both tracked icons stay null. If
                // several match, all are flagged and the last one becomes SelectedUserIcon and
                // EquipedUserIcon.
                var isSelected = item.ImageId == selectedUserIconId;
                var vm = new ProfileUserIconSelectionContentModel(item, isSelected);
                if(isSelected)
                {
                    SelectedUserIcon = vm;
                    EquipedUserIcon = vm;
                }

                yield return vm;
            }
        }

        /// <summary>
        /// Only the image id is passed to the model.
        /// </summary>
        Task UpdateUserIconAsync(int imageId, CancellationToken ct)
        {
            return _model.UpdateUserIconAsync(imageId);
        }

        public ProfileUserIconSelectionContentModel SelectedUserIcon { get; private set; }

        /// <summary>
        /// Identity is compared by ImageId. For example, if the icon with id 3 is selected and the
        /// one with id 5 is clicked, 3 is unflagged, 5 is flagged and becomes SelectedUserIcon.
        /// Clicking another cell with the same ImageId changes nothing.
        /// </summary>
        public void Select(ProfileUserIconSelectionContentModel item)
        {
            if(SelectedUserIcon == null)
            {
                item.Select(true);
                SelectedUserIcon = item;
            }
            else if(SelectedUserIcon.UserIcon.ImageId != item.UserIcon.ImageId)
            {
                SelectedUserIcon.Select(false);
                item.Select(true);
                SelectedUserIcon = item;
            }
        }

        public ProfileUserIconSelectionContentModel EquipedUserIcon { get; private set; }

        /// <summary>
        /// Sends an update only when something is selected and it differs by ImageId from the
        /// equipped icon, or nothing is equipped. Otherwise it returns an already completed task
        /// without any call.
        /// </summary>
        public Task EquipAsync(CancellationToken ct)
        {
            if(SelectedUserIcon == null) return Task.CompletedTask;
            if(EquipedUserIcon == null || SelectedUserIcon.UserIcon.ImageId != EquipedUserIcon.UserIcon.ImageId)
            {
                return UpdateUserIconAsync(SelectedUserIcon.UserIcon.ImageId, ct)
                    .OnSuccess(() => 
                        {
                            // EquipedUserIcon is null when no icon matched the starting id.
                            if(EquipedUserIcon != null)
                                EquipedUserIcon.Equip(false);
                            // SelectedUserIcon is read when the continuation runs, not when the
                            // call started.
                            SelectedUserIcon.Equip(true);
                            EquipedUserIcon = SelectedUserIcon;
                        });
            }

            return Task.CompletedTask;
        }
    }
}
