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
using WelneLio.ServerCommunications.Http;
using Belsavio.Handlers;
using GeneratedCommon;
using I2.Loc;
using Belsavio.DataModels;
using Belsavio.UserCommunication;
using Belsavio.Models.Internal;
using Belsavio.Terminal;
using Belsavio.Terminal.DataModels;
using Belsavio.Terminal.Models;
using Belsavio.QuestInfo;
using Belsavio.Net.GameServer;
using Belsavio.Models;
using Belsavio.Pages.Tips;
using GeneratedCommon.Generated.Grpc;
using GeneratedCommon.Instructions;
using TaskNavigation.Background;
using Belsavio.Pages.Common;

namespace Belsavio.Pages.Mission
{
    /// <summary>
    /// Differs from the quest content only in its type; the Special filter comes from the group
    /// model's selected type.
    /// </summary>
    public class GalleryQuestSelectionContentModel : QuestSelectionContentModel
    {
        public GalleryQuestSelectionContentModel(MissionGroupModel groupModel) : base(groupModel)
        {
        }
    }
}
