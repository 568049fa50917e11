using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models.Login.Progress;
using Belsavio.Pages;
using Belsavio.Pages.City;
using Belsavio.Pages.CitySummary;
using Belsavio.Pages.Hospital;
using Belsavio.Pages.Mission;
using Belsavio.Pages.Soldier;
using Belsavio.Pages.Startup;
using Belsavio.ResourceModel;
using TaskInteraction;
using UnityEngine;
using UnityEngine.EventSystems;
using WelneLio.Storage;
using WelneLio.UI.Controls;
using Xunit;

namespace Belsavio.Tests
{
    // The city-side pages' models over the mock server.
    [Collection("GameModel")]
    public class CityPagesTests
    {
        // The start as the startup navigator answers the login: the hero selection lists the first heroes in their
        // display order, and the one chosen becomes the player's first hero.
        [Fact]
        public async Task StartsWithTheChosenHero()
        {
            var game = GameModelTests.CreateGameModel();
            try
            {
                StartupHeroSelectionContentModel[] heroes = null;
                var listener = new Listener<StartupProgress>();
                listener.SetHandler<UserPolicyConfirm>(x => x.Response = true);
                listener.SetAsyncHandler<InitializeHero>(x =>
                {
                    heroes = new StartupHeroSelectionViewModel(game.Valiant.InitialValiantTemplateMasters, game.Option).ContentModels;
                    return game.Login.InitializeHeroAsync(heroes[1].Result.TemplateId);
                });
                await game.Login.AwaitLogin(CancellationToken.None, new SynchronizationContext(), listener, true).WaitAsync(GameModelTests.Timeout);
                Assert.Equal(new[] { 0, 1 }, heroes.Select(h => h.Index));
                Assert.Equal(heroes[1].Result.TemplateId, game.Repository.FirstValiantTemplateId.Item);
            }
            finally { game.Dispose(); }
        }

        // A building's menu offers the actions of its kind, as the building menu dialog asks of the building on a place
        // (the mock puts building 7, the hospital, on place 7 ...); a farm has none.
        [Fact]
        public Task OffersTheMenusOfTheBuildingKind() => GameModelTests.Run(game =>
        {
            CityMenuResultType[] Menus(int place) => game.City.GetBuildingAt(place).Item.BuildingMaster.Discriminator
                .GetMenuTypes(game.City.IsWarEventLightMode).ToArray();
            Assert.Equal(new[] { CityMenuResultType.OffenseSoldierHealing }, Menus((int)BuildingMasterType.Hospital));
            Assert.Equal(new[] { CityMenuResultType.Watchtower, CityMenuResultType.AllianceDefense }, Menus((int)BuildingMasterType.Watchtower));
            Assert.Equal(new[] { CityMenuResultType.Smithy }, Menus((int)BuildingMasterType.Smithy));
            Assert.Empty(Menus((int)BuildingMasterType.Farm));
            return Task.CompletedTask;
        });

        // An upgrade taken from a building's menu, as the City page runs it: the menu dialog's upgrade dialog offers it (the
        // mock's barracks stands at grade 1 of 2), and the page sends the dialog's result to the mock; the building's job
        // is a row of the City's job list (which shows eight, the mock's opening capturing jobs first), and once it ends the
        // building's grade rises.
        [Fact]
        public Task AnUpgradeFromTheMenuDialogRaisesTheGradeOnceItsJobEnds() => GameModelTests.Run(async game =>
        {
            // The engine's main thread has a synchronization context, which the upgrade dialog's model observes on.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            var city = new CityViewModel(game, Vector2.zero);
            var place = CityPlace.Create(game.Masters.CityPlaces, game.Repository).Single(p => p.PlaceId == (int)BuildingMasterType.Barracks);
            var grade = place.BuildingOutline.Item.Grade;
            Assert.True(city.CreateCityBuildingMenuDialogModel(place, Vector2.zero).CreateCityBuildingUpgradeDialogModel().CanUpgrade);
            await city.UpgradeBuildingAsync(place.PlaceId, false);
            var job = Assert.Single(city.JobLayoutViewModel._jobs, x => x.Job.Discriminator == JobType.Building).Job;
            Assert.Equal(place.PlaceId, Assert.IsType<JobBuilding>(job).PlaceId);
            await GameModelCityTests.Until(() => game.City.GetBuildingAt(place.PlaceId).Item.Grade == grade + 1);
        });

        // A building built on an empty place, as the City page runs it: the place's creation dialog lists the buildings of
        // its side, a tapped one answers through its upgrade dialog, and the page sends the dialog's result to the mock; the
        // building stands on the place at once, and its job's end brings it to its grade.
        [Fact]
        public Task ABuildingFromTheCreationDialogStandsOnTheEmptyPlace() => GameModelTests.Run(async game =>
        {
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            var city = new CityViewModel(game, Vector2.zero);
            var place = city.Buildings.First(x => x.Outline == null).PlaceId;
            var content = city.CreateCityBuildingCreationViewModel(place).CreatableBuildingViewModels.First();
            var upgrade = (CityBuildingUpgradeDialogModel)typeof(CityBuildingCreationContentModel)
                .GetMethod("GetUpgradeDialogModel", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(content, null);
            Assert.True(upgrade.CanUpgrade);
            await city.CreateBuildingAsync(place, content.Outline.MasterId, false);
            Assert.Equal(content.Outline.MasterId, game.City.GetBuildingAt(place).Item.MasterId);
            await GameModelCityTests.Until(() => game.City.GetBuildingAt(place).Item.Grade == 1);
        });

        // The summary's soldier detail page for the offense soldiers opens on its view's first tab, all troops (Any), whose
        // lists hold the offense soldiers and their basic abilities.
        [Fact]
        public Task TheSummarysSoldierPageOpensOnAllTheOffenseTroops() => GameModelTests.Run(game =>
        {
            var soldiers = new CitySummaryGroupModel(game) { SoldierPageMode = SoldierPageMode.Offense }.CreateCitySummarySoldierViewModel();
            Assert.Equal(0, soldiers.InitialType.ToIndex());
            Assert.NotEmpty(soldiers.SoldierItemizationContentModel);
            Assert.NotEmpty(soldiers.BasicAbilityContentModels);
            return Task.CompletedTask;
        });

        // The hospital's row is made with its model already bound (the page's list hands it the model, which the page has
        // preselected) and starts a frame later: it keeps the selected quantity.
        [Fact]
        public Task TheHospitalRowKeepsTheQuantitySelectedBeforeItStarts() => GameModelTests.Run(game =>
        {
            var row = new HospitalGroupModel(game).GetHospital().ContentModels[0];
            row.Invalidate(5);
            row.SelectedQuantity = 3;
            var view = WithAssets(Resources.Load<HospitalContent>("HospitalContent"), game);
            view.DataContext = row;
            view.gameObject.SetActive(true);
            PlayerLoop.Frame();
            Assert.Equal(3, row.SelectedQuantity);
            return Task.CompletedTask;
        });

        // The hospital's view starts with its model already bound (its page hands the model over before the view's
        // start): the scroll area's top edge, as laid out, stays the one a shown job moves from.
        [Fact]
        public Task TheHospitalViewKeepsItsLaidOutScrollOffset() => GameModelTests.Run(game =>
        {
            var view = WithAssets(Resources.Load<HospitalPageView>("HospitalPageView"), game);
            var top = ScrollTopOnceStarted(view, "_scrollRect", new HospitalGroupModel(game).GetHospital());
            Assert.Equal(-100, top);
            return Task.CompletedTask;
        });

        // The soldier page's view starts with its model already bound, as the hospital's does: a shown training job moves the
        // scroll area from its laid-out top edge.
        [Fact]
        public Task TheSoldierViewKeepsItsLaidOutScrollOffset() => GameModelTests.Run(game =>
        {
            var model = new SoldierGroupModel(game).GetSoldier();
            var top = ScrollTopOnceStarted(WithAssets(Resources.Load<SoldierPageView>("SoldierPageView"), game), "_scrollRect", model);
            Assert.Equal(-100, top);
            return Task.CompletedTask;
        });

        // The quest list of the mission page starts with its model already bound (the page's content control hands the
        // loaded tab over before the list's start): the scroll area keeps its laid-out top edge while no quest is featured.
        [Fact]
        public Task TheQuestListKeepsItsLaidOutScrollOffset() => GameModelTests.Run(async game =>
        {
            var quests = new QuestSelectionContentModel(new MissionGroupModel(game, MissionType.Quest));
            await quests.LoadAsync();
            Assert.Equal(-100, ScrollTopOnceStarted(Resources.Load<QuestSelectionContent>("QuestSelectionContent"), "_contentScrollRect", quests));
        });

        // The top edge (laid out 100 below the parent's) of a view's scroll area once the view has started with its
        // model already bound.
        static float ScrollTopOnceStarted(CommonView view, string scrollField, object model)
        {
            var scroll = (RectTransform)view.GetType().GetField(scrollField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
            scroll.offsetMax = new Vector2(0, -100);
            view.DataContext = model;
            view.gameObject.SetActive(true);
            PlayerLoop.Frame();
            return scroll.offsetMax.y;
        }

        // The view holds the asset manager that the main scene sets in its data bag for the views below it.
        internal static T WithAssets<T>(T view, Belsavio.Models.GameModel game) where T : IAssetConsumer
        {
            var storage = new LocalFolderStorage(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "CityPagesTests", Guid.NewGuid().ToString()));
            view.SetDataBagValue(new AssetManager(() => game.Login.ResourceModel, storage, () => "en"));
            return view;
        }

        // The City page passes on its side menu's results and moves to their group: a tap on the VIP entry sends the
        // VIP group's key, which MainScene registers with the group's default model.
        [Fact]
        public void TheSideMenusVipEntrySendsTheVipGroup()
        {
            var menu = Resources.Load<SideMenuView>("SideMenuView");
            var results = new List<SideMenuResult>();
            menu.SideMenu.Subscribe(results.Add);
            menu.gameObject.SetActive(true);
            PlayerLoop.Frame();
            foreach (var handler in menu.transform.Find("_vipButton").GetComponents<IPointerClickHandler>())
                handler.OnPointerClick(new PointerEventData());
            var result = Assert.Single(results);
            Assert.Equal((SideMenuResult.NextState.Vip, PageGroupNames.VipKey), (result.State, result.NextGroup));
        }
    }
}
