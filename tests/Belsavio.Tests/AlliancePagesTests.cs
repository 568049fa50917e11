using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Pages.Alliance;
using Belsavio.Pages.Alliance.Progress;
using Belsavio.Pages.Reports;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Mode = Belsavio.Pages.Alliance.AllianceRecommendationModel.AllianceLoadingMode;

namespace Belsavio.Tests
{
    // The alliance-side pages' models over the mock server.
    [Collection("GameModel")]
    public class AlliancePagesTests
    {
        // A join request awaiting approval moves the alliance from the found ones to the applied list; a cancel moves it
        // to the recommended list, which is then shown from what the model holds.
        [Fact]
        public Task AJoinRequestMovesTheAllianceBetweenTheLists() => GameModelTests.Run(async game =>
        {
            var model = new AllianceRecommendationModel(game.Alliance);
            AllianceRecommendationModel.LoadingResult last = null;
            model.Changed.Subscribe(x => last = x);

            await model.SearchAllianceAsync("");
            Assert.Equal(Mode.Search, last.Mode);
            var closed = last.Outlines.First(x => x.RequiresApproval == true);

            Assert.Null(await model.RequestJoinAllianceAsync(closed.Id));
            Assert.DoesNotContain(last.Outlines, x => x.Id == closed.Id);
            await model.GetAllianceJoinRequestAsync();
            Assert.Equal((Mode.Applied, closed.Id), (last.Mode, Assert.Single(last.Outlines).Id));

            await model.CancelAllianceJoinRequestAsync(closed.Id);
            Assert.Empty(last.Outlines);
            await model.GetRecommendedAllianceAsync();
            Assert.Equal((Mode.Recommended, closed.Id), (last.Mode, Assert.Single(last.Outlines).Id));
        });

        // A join request made before the applied list was first shown stays in it after a newer request: the list is
        // fetched from the server, not built from the newer request alone.
        [Fact]
        public Task TheAppliedListKeepsTheRequestsMadeBeforeIt() => GameModelTests.Run(async game =>
        {
            var model = new AllianceRecommendationModel(game.Alliance);
            AllianceRecommendationModel.LoadingResult last = null;
            model.Changed.Subscribe(x => last = x);

            await model.SearchAllianceAsync("");
            var closed = last.Outlines.Where(x => x.RequiresApproval == true).Take(2).ToArray();
            Assert.Equal(2, closed.Length);

            Assert.Null(await game.Alliance.RequestJoinAllianceAsync(closed[0].Id));
            Assert.Null(await model.RequestJoinAllianceAsync(closed[1].Id));
            await model.GetAllianceJoinRequestAsync();
            Assert.Equal(Mode.Applied, last.Mode);
            Assert.Equal(closed.Select(x => x.Id).OrderBy(x => x), last.Outlines.Select(x => x.Id).OrderBy(x => x));
        });

        // Gifts opened in a run that is cancelled while the opened gifts are shown: the gift count the open left still
        // reaches the view model, as it is no longer held back once the open has ended.
        [Fact]
        public Task AGiftOpenCancelledWhileShownStillTakesTheNewGiftCount() => GameModelTests.Run(async game =>
        {
            await game.Alliance.CreateAllianceAsync("Knights", "KN", "welcome", 1, "en", null);
            var model = new AllianceGiftViewModel(game.Alliance);
            await model.LoadAsync();
            var before = model.GiftCount;
            var cts = new CancellationTokenSource();
            var channel = model.CreateChannel();
            channel.AddAsyncHandler<AllianceGiftsOpened>(x => { cts.Cancel(); return Task.FromCanceled(cts.Token); });

            // The frames run from a thread with no context, as in Player.
            Task run;
            using (new SynchronizationContextScope(null))
            {
                run = channel.ExecuteAsync(cts.Token);
                for (var i = 0; i < 1000 && (!run.IsCompleted || model.GiftCount == before); i++) { PlayerLoop.Frame(); Thread.Sleep(1); }
            }
            Assert.True(run.IsCanceled);
            Assert.NotEqual(before, game.Alliance.GetBadgeHolder(BadgeType.AllianceGift).Item.Count);
            Assert.Equal(game.Alliance.GetBadgeHolder(BadgeType.AllianceGift).Item.Count, model.GiftCount);
        });

        // The mail's rank filter: with no rank given "all ranks" is on; one rank turns it off and cannot itself be
        // turned off while it is the only one on; "all ranks" turns the ranks off again.
        [Fact]
        public void TheMailRankFilterKeepsOneChoiceOn()
        {
            var model = new Belsavio.Pages.Reports.ReportMailAddressSelectionAllianceRankDialogModel(new int[0]);
            Assert.Equal(AllianceMembership.RankLength, model.SelectedRanks.Count());

            var rank3 = model.AllRanks.Single(x => x.Rank == 3);
            model.ToggleRank(rank3);
            model.ToggleRank(rank3);
            Assert.Equal(new[] { 3 }, model.SelectedRanks.Select(x => x.Rank));

            model.ToggleRank(model.AllSelection);
            Assert.False(rank3.IsSelected);
            Assert.Equal(AllianceMembership.RankLength, model.SelectedRanks.Count());
        }

        // The address list's "add all members" button acts on the bound model only: once another model is bound, a
        // click leaves the destinations of the earlier one as they were.
        [Fact]
        public Task AddingAllMembersLeavesAnEarlierBoundAddressListAlone() => GameModelTests.Run(async game =>
        {
            await game.Alliance.CreateAllianceAsync("Knights", "KN", "welcome", 1, "en", null);
            var player = game.Repository.User.Item;
            var members = await game.Alliance.GetAllianceMembersAsync(player.Alliance.Id);
            var first = new ReportMailAddressSelectionViewModel(new ReportGroupModel(game), null, player, members);
            var view = Resources.Load<ReportMailAddressSelectionView>("ReportMailAddressSelectionView");
            view.DataContext = first;
            view.gameObject.SetActive(true);
            PlayerLoop.Frame();

            view.DataContext = new ReportMailAddressSelectionViewModel(new ReportGroupModel(game), null, player, members);
            foreach (var handler in view.transform.Find("_addAllAllianceMembersButton").GetComponents<IPointerClickHandler>())
                handler.OnPointerClick(new PointerEventData());
            Assert.Equal(0, first.SelectedCount);
        });

        // The report detail page sets its model before the view starts: the started view shows the report.
        [Fact]
        public Task AReportBoundBeforeTheDetailViewStartsIsShown() => GameModelTests.Run(game =>
        {
            var report = new ReportGeneral { ReportId = new ReportId(ReportboxType.Report, 1), Title = "Found", IsRead = true };
            var view = Resources.Load<ReportDetailView>("ReportDetailView");
            view.DataContext = new ReportDetailViewModel(new ReportGroupModel(game), report, game.Report);
            view.gameObject.SetActive(true);
            PlayerLoop.Frame();
            Assert.Equal("Found", view.transform.Find("_titleText").GetComponent<Text>().text);
            return Task.CompletedTask;
        });

        // A report key built from no report id equals another such key and no key of a report.
        [Fact]
        public void AKeyOfNoReportEqualsOnlyAnotherKeyOfNoReport()
        {
            var none = new ReportReferenceKey((ReportId)null);
            Assert.True(none.Equals(new ReportReferenceKey((ReportId)null)));
            Assert.False(none.Equals(new ReportReferenceKey(new ReportId(ReportboxType.Report, 1))));
        }

        // The board's post page starts with its model already bound (its navigator hands the model over before the page's
        // start): it runs on to its fields' limits, and the subject field takes no more than its limit.
        [Fact]
        public Task TheBoardPostPageStartsWithItsModelBound() => GameModelTests.Run(game =>
        {
            var page = Resources.Load<AllianceBoardCreationPage>("AllianceBoardCreationPage");
            page.DataContext = new AllianceBoardCreationPageModel(new AllianceGroupModel(game, AllianceGroupSetting.ToMyAllianceProfile()));
            page.gameObject.SetActive(true);
            PlayerLoop.Frame();
            var subject = (UnityEngine.UI.InputField)typeof(AllianceBoardCreationPage).GetField("_subjectInputField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
            Assert.Equal(ViewConstants.AllianceBoardSubjectCharacterLimit, subject.characterLimit);
            return Task.CompletedTask;
        });
    }
}
