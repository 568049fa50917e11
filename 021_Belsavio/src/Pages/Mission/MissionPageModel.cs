/*
 * View model for the mission page that reads and writes its state through a shared
 * MissionGroupModel. It exposes the selected mission type, a background name chosen by that type,
 * and completed counts for the three tabs; on first attach it seeds those counts from the player
 * mission badges and then follows badge changes. CreateTabContentModel builds a fresh content
 * model for the selected type on each call.
 */
using System;
using UnityEngine;
using WelneLio;
using WelneLio.UI;
using System.ComponentModel;
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using Belsavio.Models;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using I2.Loc;

namespace Belsavio.Pages.Mission
{
    public class MissionPageModel : DisposeOnDetachingBindableBase, IBackgroundName
    {

        MissionGroupModel _groupModel;

        static readonly PropertyChangedEventArgs PlayerMissionCompletedCountProperty = new PropertyChangedEventArgs("PlayerMissionCompletedCount");

        static readonly PropertyChangedEventArgs QuestCompletedCountProperty = new PropertyChangedEventArgs("QuestCompletedCount");

        static readonly PropertyChangedEventArgs GalleryQuestCompletedCountProperty = new PropertyChangedEventArgs("GalleryQuestCompletedCount");

        string IBackgroundName.BackgroundName
        {
            get
            {
                // Each mission type has its own background; any other value throws
                // IndexOutOfRangeException.
                switch (this.SelectedMissionType)
                {
                    case MissionType.Quest:
                        return AssetManagerExtensions.CustomBackgroundNames.MissionPageQuest.ToString();
                    case MissionType.GallaryQuest:
                        return AssetManagerExtensions.CustomBackgroundNames.MissionPageGalleryQuest.ToString();
                    case MissionType.PlayerMission:
                        return AssetManagerExtensions.CustomBackgroundNames.MissionPagePlayerMission.ToString();
                    default:
                        throw new IndexOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// The three counts live in one struct field; SetProperty can take ref to its members only
        /// because _value is a field, so each write lands in this object's stored struct.
        /// </summary>
        NotifyRecord _value;

        public int PlayerMissionCompletedCount
        {
            get { return this._value.PlayerMissionCompletedCount; }
            set { this.SetProperty(ref this._value.PlayerMissionCompletedCount, value, PlayerMissionCompletedCountProperty); }
        }

        public int QuestCompletedCount
        {
            get { return this._value.QuestCompletedCount; }
            set { this.SetProperty(ref this._value.QuestCompletedCount, value, QuestCompletedCountProperty); }
        }

        public int GalleryQuestCompletedCount
        {
            get { return this._value.GalleryQuestCompletedCount; }
            set { this.SetProperty(ref this._value.GalleryQuestCompletedCount, value, GalleryQuestCompletedCountProperty); }
        }

        struct NotifyRecord
        {
            public int PlayerMissionCompletedCount;

            public int QuestCompletedCount;

            public int GalleryQuestCompletedCount;
        }

        PlayerMissionModel PlayerMissionModel { get { return this._groupModel.PlayerMissionModel; } }

        /// <summary>
        /// Stored on the group model, so a later MissionPageModel from the same
        /// MissionGroupModel.GetMission starts on the same type.
        /// </summary>
        public MissionType SelectedMissionType
        {
            get { return this._groupModel.SelectedMissionType; }
            set { this._groupModel.SelectedMissionType = value; }
        }

        /// <summary>
        /// Null clears the saved position; MissionPage passes null each time a tab's content is
        /// replaced.
        /// </summary>
        public void SetViewPosition(float? value)
        {
            this._groupModel.MissionSelectionViewPosition = value;
        }

        public MissionPageModel(MissionGroupModel groupModel)
        {
            this._groupModel = groupModel;
        }

        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            // Seeds the counts from badges already held before listening, so the tabs show current
            // values without waiting for a change event.
            foreach (var b in ((IInventory<Belsavio.DataModels.Badge>)this._groupModel.PlayerMissionModel.Badges).Items) this.SetBadgeCount(b);
            // The subscription is kept in Disposables, tying its lifetime to this model's.
            this.Disposables.Add(this._groupModel.BadgeModel.BadgeChanged.Subscribe(b => this.SetBadgeCount(b)));
        }

        void SetBadgeCount(Belsavio.DataModels.Badge b)
        {
            // Badge types other than the three completion kinds are ignored.
            switch (b.Type)
            {
                case Belsavio.DataModels.BadgeType.PlayerMissionCompleted:
                    this.PlayerMissionCompletedCount = b.Count;
                    break;
                case Belsavio.DataModels.BadgeType.QuestCompleted:
                    this.QuestCompletedCount = b.Count;
                    break;
                case Belsavio.DataModels.BadgeType.GalleryQuestCompleted:
                    this.GalleryQuestCompletedCount = b.Count;
                    break;
            }
        }

        /// <summary>
        /// Returns a new, unloaded model on each call; callers run LoadAsync before using it, as
        /// MissionPage does. An unknown type throws InvalidOperationException.
        /// </summary>
        public IMissionSelectionContentModel CreateTabContentModel()
        {
            switch (this.SelectedMissionType)
            {
                case MissionType.PlayerMission:
                    return new PlayerMissionSelectionContentModel(this._groupModel);
                case MissionType.Quest:
                    return new QuestSelectionContentModel(this._groupModel);
                case MissionType.GallaryQuest:
                    return new GalleryQuestSelectionContentModel(this._groupModel);
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
