/*
 * Hosts the quest view. The page takes a QuestGroupModel as its data context, and during
 * initialization it builds a QuestViewModel from the game's quest model and waits for it to load.
 * QuestGroupModel supplies that quest model and the page's background name.
 */
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.Dialog;
using Belsavio.ResourceModel;
using WelneLio.UI.Controls;
using UnityEngine;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.Quests
{
    public class QuestPage : CustomPageBase, IComposite, IAssetConsumer, IAudioConsumer, IDialogUser
    {
        private QuestGroupModel _data;

        [SerializeField] QuestView _questView;

        protected override void OnDataContextChanged()
        {
            // Stored here and read by InitializeIterator, so the data context must be set before
            // initialization runs.
            _data = (QuestGroupModel)DataContext;
        }

        protected override CommonView View
        {
            get { return _questView; }
        }

        protected override IEnumerator InitializeIterator(CancellationToken ct)
        {
            // The dialog group is created before the view gets its data.
            this.CreateDialogGroup<QuestPage>();
            var viewModel = new QuestViewModel(_data.Model);
            _questView.DataContext = viewModel;
            var t = viewModel.LoadAsync();
            // Yielding the task makes initialization wait for the view model to finish loading.
            yield return t;
        }

        public Task AwaitReturn(CancellationToken ct)
        {
            return _questView.AwaitReturn(ct);
        }

        public Task AwaitRunToEnd(CancellationToken ct)
        {
            return ct.ToTask();
        }
    }

    public class QuestGroupModel : IBackgroundName
    {
        private Models.GameModel _game;
        public QuestGroupModel(Models.GameModel game)
        {
            _game = game;
        }

        string IBackgroundName.BackgroundName { get { return AssetManagerExtensions.CustomBackgroundNames.QuestPage.ToString(); } }
        /// <summary>
        /// Read on each access, so it follows whatever quest model the game currently holds.
        /// </summary>
        public Models.QuestModel Model { get { return _game.Quest; } }
    }
}
