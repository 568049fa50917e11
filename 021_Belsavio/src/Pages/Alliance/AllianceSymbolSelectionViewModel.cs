/*
 * Builds the selectable alliance emblem list from the creation info's icons and picks the initial
 * selection. An existing alliance's outline icon wins; otherwise the creation info's icon id is
 * used. The SelectedIcon setter marks the new model selected after deselecting the previous one
 * when their Icon.Id values differ, and Select routes outside choices through that same setter.
 */
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
    public class AllianceSymbolSelectionViewModel
    {
        AllianceSymbolSelectionContentModel _selectedIcon;

        public AllianceSymbolSelectionViewModel(AllianceGroupModel data)
        {
            var detail = data.MyAllianceDetail.Item;
            // The int? cast gives both branches of the conditional one type, so a loaded detail
            // supplies its outline icon id and a missing one defers to the creation info.
            var currentIconImageId = detail != null ? (int?)detail.Outline.IconImageId : data.CreationInfo.GetIconImageId();

            ToContentModels(data.CreationInfo.Icons, currentIconImageId);
        }

        void ToContentModels(IEnumerable<Icon> icons, int? currentIconImageId)
        {
            ContentModels = icons.Select(x => new AllianceSymbolSelectionContentModel(x)).ToArray();

            // No current id, or an id not among the icons, falls back to the first icon; nothing
            // is selected when the icon list is empty.
            var firstContentModel = currentIconImageId != null ? ContentModels.FirstOrDefault(x => x.Icon.ImageId == currentIconImageId.Value) : null;

            firstContentModel = firstContentModel ?? ContentModels.FirstOrDefault();
            if (firstContentModel != null)
            {
                SelectedIcon = firstContentModel;
            }
        }

        /// <summary>
        /// エンブレム画像IDリスト
        /// </summary>
        public AllianceSymbolSelectionContentModel[] ContentModels { get; private set; }

        /// <summary>
        /// 選択中のエンブレム
        /// </summary>
        public AllianceSymbolSelectionContentModel SelectedIcon
        {
            get { return _selectedIcon;}
            private set
            {
                // Choosing the icon that is already selected skips the deselect, so that icon
                // stays marked; value must not be null.
                if (_selectedIcon != null && _selectedIcon.Icon.Id != value.Icon.Id)
                {
                    _selectedIcon.Select(false);
                }

                value.Select(true);
                _selectedIcon = value;
            }
        }

        /// <summary>
        /// 画像IDで選択の切り替え
        /// </summary>
        internal void Select(AllianceSymbolSelectionContentModel m)
        {
            SelectedIcon = m;
        }
    }
}
