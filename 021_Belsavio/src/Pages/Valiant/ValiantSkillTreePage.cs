/*
 * A page that hands its DataContext to the skill tree view during initialization and lets that
 * view supply the return signal. It loads nothing itself.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.Audio;
using WelneLio.UI.Controls;
using Belsavio.ResourceModel;
using Belsavio.Dialog;
using Belsavio.DataModels;
using Belsavio.Common.Drama;
using GeneratedCommon.Tasks;
using TaskNavigation.Behaviours;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using GeneratedCommon.Rts;
using Belsavio.Common;
using Belsavio.Controls;
using Belsavio.Pages;
namespace Belsavio.Pages.Valiant
{
    public class ValiantSkillTreePage : PageViewBase<MainScene>
    {
        [SerializeField] private 
        ValiantSkillTreeView _valiantSkillTreeView;

        /// <summary>
        /// Shares the page's data context as is and finishes at once.
        /// </summary>
        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            _valiantSkillTreeView.DataContext = this.DataContext;
            yield break;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _valiantSkillTreeView.AwaitReturn(ct);
        }
    }
}
