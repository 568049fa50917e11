using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages.Smithy;
using GeneratedCommon.Dependency;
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

        // A history entry's craft type is that of the recipe making its equipment at its grade: grade 1 of master 10 is
        // created, grade 2 upgraded from grade 1; a grade no recipe makes counts as created.
        [Fact]
        public void AHistoryEntrysCraftTypeIsThatOfTheRecipeOfItsGrade()
        {
            var recipes = new[] { new EquipmentRecipeMaster(1, null, null, new Material[0], 0, 0, 10, 1), new EquipmentRecipeMaster(2, 10, 1, new Material[0], 0, 0, 10, 2) };
            var ctor = typeof(CacheMasterRepository).GetConstructors().Single(c => c.GetParameters().Length > 40);
            var masters = (MasterRepository)ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType == typeof(EquipmentRecipeMaster[]) ? recipes
                : p.ParameterType.IsArray ? Array.CreateInstance(p.ParameterType.GetElementType(), 0) : null).ToArray());
            Func<int, EquipmentRecipeType> craftType = grade => new SmithyCraftEquipmentHistoryContentModel(
                new SmithyInfoCraft(DateTimeOffset.Now, new Equipment(1, 10, grade, null, null).With(masters), null, null, null, null)).CraftType;

            Assert.Equal(EquipmentRecipeType.Creation, craftType(1));
            Assert.Equal(EquipmentRecipeType.Upgrade, craftType(2));
            Assert.Equal(EquipmentRecipeType.Creation, craftType(3));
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
