/*
 * Page listing VIP rank rewards. It binds the page model's Contents to a virtualized grid, shows a
 * no-reward text when that list is null or empty, and exposes AwaitReturn for the navigator.
 * Clicking an item opens a reward dialog. If the result is Receive, the page model's ReceiveAsync
 * claims the reward and the item is marked Received. InitializeIterator runs the page model's
 * initialization after the base one.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Tasks;
using Belsavio.Dialog;
using WelneLio;
using WelneLio.UI.Controls;
using WelneLio.UI.Controls.BindingTarget;
using TaskNavigation.Behaviours;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Vip
{
    [DataContextType(typeof(VipRankRewardPageModel))]
    public class VipRankRewardPage : PageViewBase<MainScene>, IComposite, IDataContextType, IDialogUser
    {
        [SerializeField]
        private Text _titlePage;
        [SerializeField]
        private Text _contentListText;
        [SerializeField]
        private VirtualizingGridListView _rewardContents;
        [SerializeField]
        private CommonButton _returnButton;

        Type IDataContextType.DataContextType => typeof(VipRankRewardPageModel);

        public VipRankRewardPageModel ViewModel => (VipRankRewardPageModel) DataContext;

        private void OnStart()
        {
            Action<object> self = null;
            self = dc =>
            {
                if (ViewModel == null) return;
                // Item clicks are subscribed with the model captured at this moment, and the
                // subscription is stored in DataContextDisposables.
                SetBindingThis(ViewModel);
                SetContents(ViewModel?.Contents);
            };
            DataContextChanged.Subscribe(self);

            Action<EventPattern<System.ComponentModel.PropertyChangedEventArgs>> self2 = null;
            self2 = value =>
            {
                switch (value.EventArgs.PropertyName)
                {
                    case "Contents":
                        SetContents(ViewModel?.Contents);
                        break;
                }
            };
            SourcePropertyChangedEvent.Subscribe(self2);

            if (ViewModel == null) return;
            SetBindingThis(ViewModel);
            SetContents(ViewModel?.Contents);
        }

        protected override void StartInternal()
        {
            base.StartInternal();
            OnStart();

            _titlePage.text = I2.Loc.ScriptLocalization.TermDefinition_VipPage.RankReward;
            _returnButton.Label = I2.Loc.ScriptLocalization.TermDefinition_Common.Back;
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            yield return base.InitializeIterator(ct);
            // ViewModel is dereferenced directly here, so a data context must be set by the time
            // initialization runs.
            yield return ViewModel.InitializeAsync(ct);
        }

        private void SetBindingThis(VipRankRewardPageModel value)
        {
            DataContextDisposables.Add
            (
                _rewardContents.ItemClicked.Subscribe
                (
                    x =>
                    {
                        OnItemClickedAsync(value, (VipRankRewardContentModel) x.EventArgs.Item, CancelOnUnsubscribed).FireAndForget();
                    }
                )
            );
        }

        private void SetContents(System.Collections.IList value)
        {
            // An empty string hides the message once any item exists. Example: Count 0 or a null
            // list shows NoReward, and Count 2 shows nothing.
            _contentListText.text = value != null && value.Count > 0 ? String.Empty : I2.Loc.ScriptLocalization.TermDefinition_VipRankRewardPage.NoReward;
            // The grid receives the list itself as its data context; its items are the
            // VipRankRewardContentModel values cast in the click handler.
            _rewardContents.DataContext = value;
        }

        /// <summary>
        /// Completes on the first return click; the navigator's transition maps this to PageBack.
        /// </summary>
        public Task AwaitReturn(CancellationToken ct)
        {
            return _returnButton.Click.ToFirstTask(ct);
        }

        private Task OnItemClickedAsync(VipRankRewardPageModel model, VipRankRewardContentModel content, CancellationToken ct)
        {
            // Wraps the iterator in a coroutine task. The click handler starts it without
            // awaiting, so clicks are not serialized by this code.
            return TaskHelper.StartCoroutine(OnItemClickedIterator(model, content, ct), ct);
        }
        private IEnumerator OnItemClickedIterator(VipRankRewardPageModel model, VipRankRewardContentModel content, CancellationToken ct)
        {
            // Built from the clicked item's rank, master and current type.
            VipRankRewardDialogModel dialog = new VipRankRewardDialogModel(content.Rank, content.Master, content.Type);
            
            // If there is no dialog group, or it yields no dialog, the flow ends and the item
            // stays unchanged.
            Task<VipRankRewardDialogModel.Result> task = this.GetDialogGroup()?.ShowResultDialogAsync<VipRankRewardDialogModel.Result>(dialog, ct);
            if (task == null)
            {
                yield break;
            }
            
            // The wait does not rethrow, so a failed or cancelled dialog falls into the next check
            // like any non-Receive result.
            yield return task.WaitWithoutException();
            if (!task.IsCompletedSuccessfully || task.Result != VipRankRewardDialogModel.Result.Receive)
            {
                yield break;
            }

            // The dialog only reports the choice; the reward is claimed here.
            yield return model.ReceiveAsync(content.Rank, ct);
            
            // Because this is a property change, the content view switches to the grayed
            // Received button.
            content.Type = VipRankRewardContentModel.ContentType.Received;
            
            yield break;
        }
    }
}
