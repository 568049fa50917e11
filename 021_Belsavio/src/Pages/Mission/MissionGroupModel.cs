/*
 * Holds the mission page state that outlives any single page model: the player mission, quest and
 * badge models taken from the game, the selected mission type with the quest filter derived from
 * it, and a saved selection view position.
 */
using GeneratedCommon;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Mission
{
    public class MissionGroupModel
    {
        GameModel _game;
        MissionType _selectedMissionType;

        public PlayerMissionModel PlayerMissionModel { get; private set; }

        public QuestModel QuestModel { get; private set; }

        public BadgeModel BadgeModel { get; private set; }

        public MissionType SelectedMissionType
        {
            get { return this._selectedMissionType; }
            set
            {
                this._selectedMissionType = value;
                // Only GallaryQuest maps to the Gallery filter; PlayerMission and Quest both give
                // Others.
                this.FilterType = this._selectedMissionType == MissionType.GallaryQuest ? QuestFilterType.Gallery : QuestFilterType.Others;
            }
        }

        public QuestFilterType FilterType { get; private set; }

        /// <summary>
        /// Nullable so that null means no saved position; MissionPageModel.SetViewPosition clears
        /// it whenever a tab's content is replaced.
        /// </summary>
        public float? MissionSelectionViewPosition { get; set; }

        public MissionGroupModel(GameModel game, MissionType selectedType = MissionType.PlayerMission)
        {
            PlayerMissionModel = game.PlayerMission;
            QuestModel = game.Quest;
            // Assigned through the property rather than the field, so FilterType is computed at
            // construction too.
            this.SelectedMissionType = selectedType;
            BadgeModel = game.Badge;
        }

        public MissionPageModel GetMission()
        {
            return new MissionPageModel(this);
        }

    }
}
