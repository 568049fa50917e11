/*
 * Exposes, for a preload page, the resource infos that the group model's login model holds, read
 * through on each access.
 */
using System.Collections.Generic;
using GeneratedCommon;

namespace Belsavio.Pages.Others
{
    public class OthersPreloadPageModel
    {
        public OthersPreloadPageModel(OthersGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        private OthersGroupModel GroupModel { get; set; }

        public IEnumerable<IResourceInfo> ResourceInfos
        {
            get { return GroupModel.LoginModel.ResourceModel.ResourceInfos; }
        }

    }
}
