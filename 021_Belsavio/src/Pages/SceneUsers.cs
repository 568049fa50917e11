using System;
using System.Linq;
using Belsavio.Controls;
using Belsavio.Models;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages
{
    /// <summary>
    /// The users the scene knows beside the player: the members of the player's alliance (loaded again whenever the
    /// player joins or leaves one) and the player's effective title info.
    /// </summary>
    public class SceneUsers
    {
        readonly GameModel _game;

        public SceneUsers(GameModel game)
        {
            _game = game;
            EffectiveTitleInfo.Set(new EffectiveTitleInfo());
            LoadAllianceMembers();
            game.Alliance.HasAllianceChanged.Subscribe(_ => LoadAllianceMembers());
        }

        public int[] AllianceMemberUserIds { get; private set; } = new int[0];

        public ModelValue<EffectiveTitleInfo> EffectiveTitleInfo { get; } = new ModelValue<EffectiveTitleInfo>();

        public bool IsAllianceMember(int userId) => AllianceMemberUserIds.Contains(userId);

        void LoadAllianceMembers()
        {
            var alliance = _game.Alliance.GetPlayer()?.Alliance;
            if (alliance == null)
            {
                AllianceMemberUserIds = new int[0];
                return;
            }
            _game.Alliance.GetAllianceMembersAsync(alliance.Id)
                .OnSuccess(members => AllianceMemberUserIds = members.Select(x => x.User.Id).ToArray())
                .FireAndForget();
        }
    }

    /// <summary>
    /// What the player's effective title rests on: the towns the player holds (none while no part holds towns).
    /// </summary>
    public class EffectiveTitleInfo
    {
        public int CurrentTownNumber { get; set; }
    }
}
