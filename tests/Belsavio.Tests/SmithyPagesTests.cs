using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages.Smithy;
using TaskNavigation.Navigatables.Dialogs;
using UnityEngine.EventSystems;
using WelneLio.ComponentModel;
using WelneLio.UI.Controls;
using Xunit;

namespace Belsavio.Tests
{
    // The smithy pages' models and views.
    [Collection("GameModel")]
    public class SmithyPagesTests
    {
        // A report plays no scene step unless given some, and its wait ends only when the last view showing it lets it go.
        [Fact]
        public void AReportIsSeenWhenTheLastViewLetsItGo()
        {
            var report = new SmithyReportDialogModelBase();
            Assert.Empty(report.Dramas);
            var attachable = (IAttachable)report;
            attachable.OnAttaching();
            attachable.OnAttaching();
            var seen = report.AwaitQueueAsync();

            attachable.OnDetaching();
            Assert.False(seen.IsCompleted);
            attachable.OnDetaching();
            Assert.True(seen.IsCompletedSuccessfully);
        }

        // A report opened only for viewing (no smithy model: nothing to receive) starts with its model already bound, as
        // the dialog group hands it over: its Close button shows, so the dialog can be closed.
        [Fact]
        public Task AReportOpenedForViewingShowsItsCloseButton() => GameModelTests.Run(game =>
        {
            var equipment = game.Inventory.Equipments.Equipments.Items.First();
            var dialog = CityPagesTests.WithAssets(UnityEngine.Resources.Load<SmithyCraftEquipmentReportDialog>("SmithyCraftEquipmentReportDialog"), game);
            dialog.DataContext = new SmithyCraftEquipmentReportDialogModel(null, new SmithyInfoCraft(DateTimeOffset.Now, equipment, null, null, null, null));
            dialog.gameObject.SetActive(true);
            UnityEngine.PlayerLoop.Frame();
            var close = (UnityEngine.Component)typeof(SmithyCraftEquipmentReportDialog).GetField("_closeButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            Assert.True(close.gameObject.activeSelf);
            return Task.CompletedTask;
        });

        // A craft in the smithy history opens its own craft report, for viewing only: the card the craft found is in it.
        [Fact]
        public Task AHistoryCraftOpensItsReportWithTheCardItFound() => GameModelTests.Run(game =>
        {
            var enhancer = game.Valiant.EnhancerRepository.Enhancers.Items.First();
            var entry = UnityEngine.Resources.Load<SmithyCraftEquipmentHistoryContent>("SmithyCraftEquipmentHistoryContent");
            var group = new DialogGroup();
            entry.SetDataBagValue(group);
            group.DialogDataContextChanging.Subscribe(e => CityPagesTests.WithAssets((SmithyCraftEquipmentReportDialog)e.Dialog, game));
            SmithyCraftEquipmentReportDialog shown = null;
            group.DialogShowing.Subscribe(d => shown = (SmithyCraftEquipmentReportDialog)d);
            entry.DataContext = new SmithyCraftEquipmentHistoryContentModel(new SmithyInfoCraft(DateTimeOffset.Now, game.Inventory.Equipments.Equipments.Items.First(), enhancer, null, null, null));
            entry.gameObject.SetActive(true);
            using (new SynchronizationContextScope(null))
            {
                UnityEngine.PlayerLoop.Frame();
                entry.OnPointerClick(new PointerEventData());
                for (var i = 0; i < 100 && shown == null; i++) UnityEngine.PlayerLoop.Frame();
                Assert.Same(enhancer, shown.ViewModel.Enhancer);
                shown.Close();
                UnityEngine.PlayerLoop.Frame();
            }
            return Task.CompletedTask;
        });
    }
}
