/*
 * Holds the data for the NPC empire profile dialog: the NPC user, a hero thumbnail model and the
 * hero level, each raising a property change that the dialog redraws by name. It is either built
 * directly from masters, a field model and a user, or built empty from the current main scene's
 * game and filled later with SetUser. It also forwards the ranking request for the shown user to
 * the field model.
 */
using Belsavio.Controls;
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using System.ComponentModel;
using System.Threading.Tasks;
using GeneratedCommon;
using GeneratedCommon.Dependency;
using UnityEngine;

namespace Belsavio.Common.Profile
{
    public class NpcEmpireProfileDialogModel : ProfileDialogModelBase
    {
        /// <summary>
        /// The three notified values live together in one struct, and the setters update its fields
        /// by ref through SetProperty.
        /// </summary>
        private struct NotifyRecord
        {
            public NpcUser User;
            public Views.Hero.HeroThumbnailContentModel HeroThumbnail;
            public int ValiantLevel;
        }

        /// <summary>
        /// Cached event args are reused on every change instead of allocating new ones.
        /// </summary>
        private static readonly PropertyChangedEventArgs UserProperty = new PropertyChangedEventArgs(nameof(User));
        private static readonly PropertyChangedEventArgs HeroThumbnailProperty = new PropertyChangedEventArgs(nameof(HeroThumbnail));
        private static readonly PropertyChangedEventArgs ValiantLevelProperty = new PropertyChangedEventArgs(nameof(ValiantLevel));

        private NotifyRecord _value;
        private Models.FieldModel _fieldModel;

        public NpcEmpireProfileDialogModel(MasterRepository masters, Models.FieldModel fieldModel, NpcUser user)
        {
            _fieldModel = fieldModel;
            User = user;
            // Must follow the User assignment, since the display master is read from the stored
            // user.
            var npcEmpire = User.NpcEmpireDisplayMaster;
            // The hero is built from the display master's template and skin ids, with the user id
            // passed as both id arguments, and is resolved against the masters.
            var modelValiant = new ValiantInfo(User.Id, User.Id, ValiantInfo.ValiantRevelationState.Execute, npcEmpire.ValiantTemplateId, npcEmpire.ValiantSkinTemplateId, 0L).With(masters);
            // The thumbnail hides its level, because the level is shown separately through
            // ValiantLevel.
            HeroThumbnail = new Views.Hero.HeroThumbnailContentModel(modelValiant, User, clickable: false, isVisibleLevel: false);
            ValiantLevel = User.ValiantLevel;
        }

        public NpcUser User
        {
            get { return _value.User; }
            set { SetProperty(ref _value.User, value, UserProperty); }
        }

        public Views.Hero.HeroThumbnailContentModel HeroThumbnail
        {
            get { return _value.HeroThumbnail; }
            set { SetProperty(ref _value.HeroThumbnail, value, HeroThumbnailProperty); }
        }

        public int ValiantLevel
        {
            get { return _value.ValiantLevel; }
            set { SetProperty(ref _value.ValiantLevel, value, ValiantLevelProperty); }
        }

        public Task<GetAttackNpcEmpireRankingsResponse> GetAttackNpcEmpireRankingsAsync()
        {
            return _fieldModel.GetAttackNpcEmpireRankingsAsync(User.PresentWorldId, User.Id);
        }

        MasterRepository _masters;

        /// <summary>
        /// A dialog handed its user before it is shown (SetUser), for the current scene's game.
        /// </summary>
        public NpcEmpireProfileDialogModel()
        {
            var game = Belsavio.Pages.MainScene.Current.DialogModelFactory.Game;
            _masters = game.Masters;
            _fieldModel = game.Field;
        }

        public void SetUser(NpcUser user)
        {
            // Builds a full model and copies its three values into this instance, so views already
            // bound here get a change notification for each.
            var model = new NpcEmpireProfileDialogModel(_masters, _fieldModel, user);
            User = model.User;
            HeroThumbnail = model.HeroThumbnail;
            ValiantLevel = model.ValiantLevel;
        }

        public ModelValue<ValiantInfo> AssignuseValiant { get; } = new ModelValue<ValiantInfo>();
    }
}
