/*
 * Gallery-quest variant of the quest selection content model, built from the shared
 * MissionGroupModel; it adds no members of its own and takes all its behavior from
 * QuestSelectionContentModel.
 */
using UnityEngine;
using WelneLio;
using WelneLio.UI;
using WelneLio.UI.Controls;
using System.Reactive.Subjects;
using System.Reactive.Linq;
using System.Reactive;
using GeneratedCommon.Tasks;
using Belsavio.Dialog;
using WelneLio.ComponentModel;
using Belsavio.ResourceModel;
using GeneratedCommon;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Mission
{
    public class GalleryQuestSelectionContentModel : QuestSelectionContentModel
    {
        public GalleryQuestSelectionContentModel(MissionGroupModel groupModel) : base(groupModel)
        {
        }
    }
}
