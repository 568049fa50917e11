/*
 * HelpGroupModel is the state shared by the help pages: it wraps a HelpModel for group and entry
 * lookups, builds the list and detail page models, and holds the group picked on the list page.
 * HelpDetailContentItemModel exposes one help entry's title and id.
 */
namespace Belsavio.Pages.Help
{
    using System.Collections.Generic;
    using DataModels;
    using WelneLio;
    using Belsavio.Models;

    public class HelpGroupModel
    {
        HelpModel _helpModel;

        public HelpGroupModel(HelpModel helpModel)
        {
            _helpModel = helpModel;
        }

        public HelpPageModel GetHelp() => new HelpPageModel(this);

        public HelpDetailPageModel GetHelpDetail() => new HelpDetailPageModel(this);

        public IEnumerable<HelpGroupMaster> GroupMasters => _helpModel.GetGroups;

        /// <summary>
        /// HelpNavigator sets this when a group is picked, before the HelpDetail state runs and
        /// builds its page model.
        /// </summary>
        public HelpGroupMaster SelectedGroupMaster { get; set; }

        public HelpMaster GetHelp(int id) => _helpModel.GetHelp(id);

        public IEnumerable<HelpMaster> GetHelps(string keyword) => _helpModel.GetHelps(keyword);
    }

    public class HelpDetailContentItemModel
    {
        HelpMaster _master;

        public HelpDetailContentItemModel(HelpMaster master)
        {
            _master = master;
        }

        public string Title => _master.Title;
        public int Id => _master.Id;
    }
}
