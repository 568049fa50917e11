/*
 * Builds the ordered list of selectable heroes from template masters and records whether voices
 * may play.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.Pages.Startup
{
    public class StartupHeroSelectionViewModel : BindableBase
    {
        private StartupHeroSelectionContentModel[] _contentModels;
        /// <summary>
        /// Maps a default template image id to its display slot. Masters whose id is absent are
        /// dropped.
        /// </summary>
        private Dictionary<int, int> _displayOrder = new Dictionary<int, int>()
        {
            { 10001, 0 },
            { 10004, 1 },
            { 10003, 2 },
            { 10002, 3 },
            { 10005, 4},
            { 10006, 5}
        };

        public StartupHeroSelectionViewModel(IEnumerable<ValiantTemplateMaster> masters, OptionModel model)
        {
            // Each kept master becomes a content model carrying its slot, and the array is sorted
            // by that slot. For example, ids 10002 and 10004 give slots 3 and 1 and end up ordered
            // 10004, 10002. Two masters sharing an id get the same slot, and both remain.
            ContentModels = masters.Where(m => _displayOrder.ContainsKey(m.DefaultTemplate.ImageId.Value))
                                    .Select(x => new StartupHeroSelectionContentModel(x, _displayOrder[x.DefaultTemplate.ImageId.Value]))
                                    .OrderBy(x => x.Index).ToArray();

            // Copied once, so later changes to the option model are not reflected here.
            IsVoicePlayable = model.IsVoicePlayable;
        }

        /// <summary>
        /// ヒーローの選択リストのデータを返します．
        /// </summary>
        public StartupHeroSelectionContentModel[] ContentModels
        {
            get { return _contentModels; }
            private set { SetProperty(ref _contentModels, value); }
        }

        /// <summary>
        /// ボイス再生できるか
        /// </summary>
        public bool IsVoicePlayable
        {
            get; private set;
        }
    }
}
