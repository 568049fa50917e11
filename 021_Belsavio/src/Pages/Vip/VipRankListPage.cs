/*
 * Drives the VIP rank list page: a grid of rank entries and a return button. The grid receives
 * RankListContents whenever the data context is set or replaced. The caller awaits either a return
 * click or an item selection, and a selection is passed back to the model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using WelneLio;
using WelneLio.UI.Controls;

using GeneratedCommon.Tasks;

using TaskNavigation.Behaviours;

namespace Belsavio.Pages.Vip
{
    [DataContextType(typeof(VipRankListPageModel))]
    public class VipRankListPage : PageViewBase<MainScene>, IDataContextType
    {
        [SerializeField]
        Text _titleText;

        [SerializeField]
        VirtualizingGridListView _contentListView;

        [SerializeField]
        CommonButton _returnButton;

        Type IDataContextType.DataContextType
        {
            get { return typeof(VipRankListPageModel); }
        }

        public VipRankListPageModel ViewModel
        {
            get { return (VipRankListPageModel)DataContext; }
        }

        void OnStart()
        {
            DataContextChanged
                .Subscribe(dc =>
                {
                    if (ViewModel == null) return;
                    
                    SetRankListContents(ViewModel?.RankListContents);
                });

            // 初期値の反映    
            if (ViewModel == null) return;

            SetRankListContents(ViewModel?.RankListContents);
        }

        protected override void StartInternal()
        {
            OnStart();

            // These captions are set once after OnStart.
            _titleText.text = I2.Loc.ScriptLocalization.TermDefinition_VipRankListPage.VipRankList;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        void SetRankListContents(IList value)
        {
            // The list is handed over as is; a null list reaches the grid unchanged.
            _contentListView.DataContext = value;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click
                .ToFirstTask(ct);
        }

        public Task AwaitSelect(CancellationToken ct)
        {
            // Completes on the first grid item click. The clicked item is cast to
            // VipRankListContentModel, which throws for any other type, and passed to SelectItem;
            // the call is skipped when there is no model.
            return _contentListView.ItemClicked.ToFirstTask(ct)
                .OnSuccess(e =>
                {
                    ViewModel?.SelectItem((VipRankListContentModel)e.EventArgs.Item);
                });
        }
    }
}
