/*
 * Turns a navigation key plus a target user, NPC or alliance setting into the group model for the
 * page to open. Each constructor stores the key but builds a model only for keys it knows. Any
 * other key leaves GroupModel null, which HasTransition reports as false.
 */
using System;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Models.Children;
using Belsavio.Common.Profile;

namespace Belsavio.Pages
{
    public class ProfileNavigationResult
    {
        public ProfileNavigationResult(GameModel game, String key, User user)
        {
            Key = key;
            // For example, "Profile" builds a ProfileGroupModel from the game alone and ignores
            // the user. An empty key hits default and leaves no transition.
            switch (key)
            {
                case "Alliance":
                    {
                        GroupModel = new Alliance.AllianceGroupModel(game, Alliance.AllianceGroupSetting.ToAllianceProfile(user));
                        break;
                    }
                case "Valiant":
                    {
                        GroupModel = new Valiant.ValiantGroupModel(game, user);
                        break;
                    }
                case "Report":
                    {
                        GroupModel = new Reports.ReportGroupModel(game, user);
                        break;
                    }
                case "MemorialTitle":
                    {
                        GroupModel = new MemorialTitle.MemorialTitleGroupModel(game, user);
                        break;
                    }
                case "Profile":
                    {
                        GroupModel = new Profile.ProfileGroupModel(game);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        /// <summary>
        /// Fixes the key to "Alliance" for callers that already hold an alliance setting instead of
        /// a user.
        /// </summary>
        public ProfileNavigationResult(GameModel game, Alliance.AllianceGroupSetting setting)
        {
            Key = "Alliance";
            GroupModel = new Alliance.AllianceGroupModel(game, setting);
        }
        public ProfileNavigationResult(GameModel game, String key, NpcUser npcUser, ValiantInfo valiantInfo = null)
        {
            Key = key;
            // Only "Valiant" and "Report" apply to NPCs. valiantInfo goes only to the Valiant
            // model and may be null.
            switch (key)
            {
                case "Valiant":
                    {
                        GroupModel = new Valiant.ValiantGroupModel(game, npcUser, valiantInfo);
                        break;
                    }
                case "Report":
                    {
                        GroupModel = new Reports.ReportGroupModel(game, npcUser);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        public String Key { get; private set; }
        public object GroupModel { get; private set; }
        /// <summary>
        /// True exactly when a constructor matched the key and built a model.
        /// </summary>
        public Boolean HasTransition { get { return (GroupModel != null); } }
    }
}
