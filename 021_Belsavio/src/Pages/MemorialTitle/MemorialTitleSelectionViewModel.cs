/*
 * Builds the entries and flags behind the memorial title screen from the fetched titles, the
 * current id and the viewer's rights. When the viewer may update and has at least one title, a
 * leading "no title" entry lets them clear the title, and Count leaves that entry out. Invalidate
 * moves the single selection between entries when a cell is clicked.
 */
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Data;
using Belsavio.DataModels;
using WelneLio.UI.Controls;

namespace Belsavio.Pages.MemorialTitle
{
    public class MemorialTitleSelectionViewModel : BindableBase
    {
        MemorialTitleSelectionContentModel _selectionContentModel;

        public MemorialTitleSelectionViewModel(IEnumerable<MemorialTitleDetail> memorialTitles, int? selectedId, bool isAlliance, bool canUpdate, bool isSocialSignIn, bool isSelf)
        {
            // ToArray builds the content models once, so they are fixed instances that SetSelected
            // can change. Without it, each enumeration of the iterator would create new models.
            MemorialTitles = CreateContentModels(memorialTitles, selectedId, canUpdate).ToArray();
            if (isSelf)
                SocialMemorialTitles = MemorialTitles;

            var count = MemorialTitles.OfType<MemorialTitleSelectionContentModel>().Count();
            // Example: with canUpdate and 3 titles, the list has 4 entries and Count is 3. With no
            // titles no removal entry is added, so a count of 0 stays 0.
            Count = canUpdate && count > 0 ? count - 1 : count;

            IsAlliance = isAlliance;
            CanChangeTitle = canUpdate && Count > 0;

            // When selectedId is null and no removal entry exists, nothing matches, and a fresh
            // unselected placeholder outside the list is used instead.
            var found = MemorialTitles.FirstOrDefault(x => x.NullableId == selectedId);
            if (found != null)
                SelectedContentModel = MemorialTitles.FirstOrDefault(x => x.NullableId == selectedId);
            else
                SelectedContentModel = new MemorialTitleSelectionContentModel(null, false);

            ActiveAchievementsButton = isSocialSignIn && !isAlliance;
        }

        IEnumerable<MemorialTitleSelectionContentModel> CreateContentModels(IEnumerable<MemorialTitleDetail> memorialTitles, int? selectedId, bool canUpdate)
        {
            // Count() enumerates the input once here, and the loop below enumerates it again.
            if (canUpdate && memorialTitles.Count() != 0)
                yield return new MemorialTitleSelectionContentModel(null, selectedId == null);

            foreach (var memorialTitle in memorialTitles)
                yield return new MemorialTitleSelectionContentModel(memorialTitle, selectedId == memorialTitle.Id);
        }

        public IEnumerable<MemorialTitleSelectionContentModel> MemorialTitles { get; private set; }
        public int Count { get; private set; }
        public IEnumerable<MemorialTitleSelectionContentModel> SocialMemorialTitles { get; private set; }

        public bool IsAlliance { get; private set; }
        public bool CanChangeTitle { get; private set; }
        public bool ActiveAchievementsButton { get; private set; }
        public MemorialTitleSelectionContentModel SelectedContentModel
        {
            get => _selectionContentModel;
            private set => SetProperty(ref _selectionContentModel, value);
        }

        public void Invalidate(int? newSelectedId)
        {
            if (SelectedContentModel.NullableId == newSelectedId)
                return;

            SelectedContentModel.SetSelected(false);
            // First throws if no entry has the id. A null id matches only when the removal entry
            // exists. The placeholder is not in MemorialTitles, so deselecting it changes no cell.
            var newModel = MemorialTitles.First(x => x.NullableId == newSelectedId);
            newModel.SetSelected(true);
            SelectedContentModel = newModel;
        }
    }
}
