/*
 * Page for picking or viewing a memorial title, wrapping one selection view and the
 * MemorialTitleGroupModel taken from its data context. Initialization waits for the title list,
 * then gives the view a view model built from that list and the group's flags.
 * AwaitChangeMemorialTitle waits for the user's choice and then for the group model to save it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using GeneratedCommon.Data;
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio.Pages.MemorialTitle
{
    public class MemorialTitleSelectionPage : CustomPageBase, IPageName
    {
        private MemorialTitleGroupModel _data;

        [SerializeField] private MemorialTitleSelectionView _memorialTitleSelectionView;

        protected override void OnDataContextChanged()
        {
            // The cast throws for any other data-context type. _data must be set before
            // initialization runs or PageName is read.
            _data = (MemorialTitleGroupModel)DataContext;
        }

        protected override CommonView View
        {
            get { return _memorialTitleSelectionView; }
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            Task<IEnumerable<MemorialTitleDetail>> t = _data.GetMemorialTitlesAsync();
            // Yielding the task suspends the coroutine until the title list has loaded, so Result
            // is read only after that.
            yield return t;

            MemorialTitleSelectionViewModel vm = new MemorialTitleSelectionViewModel(
                t.Result,
                _data.CurrentMemorialTitleId,
                _data.IsAlliance,
              _data.CanUpdateMemorialTitle,
              _data.IsSocialSignIn,
              _data.IsSelf);

            _memorialTitleSelectionView.DataContext = vm;
        }


        // 戻る
        public Task AwaitReturn(CancellationToken ct)
        {
            return _memorialTitleSelectionView.AwaitReturn(ct);
        }

        // 称号変更
        public Task AwaitChangeMemorialTitle(CancellationToken ct)
        {
            return _memorialTitleSelectionView.AwaitDecide(ct)
                .OnSuccessWithTask(memorialTitle => 
                {
                    // A null choice is sent to the update as a null id.
                    int? memorialTitleId = memorialTitle != null ? (int?)memorialTitle.Id : null;
                    return _data.UpdateMemorialTitleAsync(memorialTitleId);
                });
        }
        public string PageName
        {
            get
            {
                // Alliance mode reports its own page name.
                return _data.IsAlliance
                           ? "MemorialTitleSelectionAlliance"
                           : "MemorialTitleSelection";
            }
        }
    }
}
