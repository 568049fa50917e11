/*
 * Supplies the member menu with three values: the local player, the selected member (kept current
 * from the alliance member repository), and the authority the player holds over that member. It
 * also builds the models for the nested rank and assignment dialogs. Leader switch and kick out
 * are forwarded to the AllianceGroupModel using the selected member's id.
 */
using Belsavio.DataModels;
using WelneLio.Inventories;
using System;
using WelneLio.ComponentModel;
using System.Threading.Tasks;
using UnityEngine;
using WelneLio.Common;

namespace Belsavio.Pages.Alliance
{
    public class AllianceMemberMenuDialogModel : DisposeOnDetachingBindableBase
    {
        private AllianceGroupModel _model;
        private UserForAlliance _selectedUser;

        public AllianceMemberMenuDialogModel(AllianceGroupModel model, IUser selectedUser)
        {
            _model = model;
            Player = model.Player.Item;
            // The holder is looked up by the selected user's id, and its Changed subscription is
            // kept in Disposables.
            var holder = InventoryItemHolder.GetItemHolder<UserForAlliance>(model.MemberRepository, (int?)selectedUser.Id);
            SelectedUser = holder.Item;
            Disposables.Add(holder.Changed.Subscribe(user =>
            {
                // A null item is skipped, so the last known member stays selected when the holder
                // reports no item.
                if (user.Item != null)
                {
                    SelectedUser = user.Item;
                }
            }));
        }

        public User Player { get; private set; }
        public UserForAlliance SelectedUser
        {
            get
            {
                return _selectedUser;
            }
            private set
            {
                // SetProperty is given the name "SelectedUser", which is the name the dialog's
                // SourcePropertyChanged matches.
                SetProperty(ref _selectedUser, value, "SelectedUser");
            }
        }
        public AllianceAuthorityType VisibleMenu
        {
            get
            {
                // Computed on each read from Player and the current SelectedUser, so it has no
                // backing field or setter.
                return Player.GetAllianceAuthorityTypeTo(SelectedUser.User);
            }
        }
        internal AllianceRankPromotionDialogModel CreateAllianceRankPromotionDialogModel()
        {
            return new AllianceRankPromotionDialogModel(_model, SelectedUser.User);
        }
        internal AllianceAssignmentDialogModel CreateAllianceAssignmentDialogModel()
        {
            return new AllianceAssignmentDialogModel(_model, SelectedUser.User);
        }
        internal Task SwitchLeaderAsync()
        {
            return _model.SwitchLeaderAsync(SelectedUser.Id.AsInt());
        }

        internal Task KickOut()
        {
            return _model.KickOutAsync(SelectedUser.Id.AsInt());
        }

    }
}
