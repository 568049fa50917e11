using System;
using System.Linq;
using System.Threading.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using UnityEngine;
using Xunit;

namespace Belsavio.Tests
{
    [Collection("GameModel")]
    public class GameModelResearchTests
    {
        // As the research tree page builds it and the upgrade dialog's two buttons call it.
        static AbilityLearningModel Research(GameModel game) => new AbilityLearningModel(game.Research, game.Jobs, game.Repository.Resources);

        [Fact]
        public Task ResearchesANodeInstantly() => GameModelTests.Run(async game =>
        {
            var model = Research(game);
            await model.Upgrade(model.DefaultTreeId, 1, true);
            Assert.Equal(1, model.Repository.GetTree(model.DefaultTreeId).GetNode(1).Info.Grade.Item);
        });

        [Fact]
        public Task QueuesAResearchJob() => GameModelTests.Run(async game =>
        {
            var model = Research(game);
            await model.Upgrade(model.DefaultTreeId, 1, false);
            var job = Assert.IsType<JobResearch>(game.Research.ResearchJob.Item.Job);
            Assert.Equal((model.DefaultTreeId, 1, 1), (job.TreeId, job.NodeId, job.Grade));
        });

        // As the city page picks its walkers and a tap on one reads it.
        [Fact]
        public Task ReadsACityWalker() => GameModelTests.Run(async game =>
        {
            var walker = Assert.Single(game.City.CityNpc.ChooseCityWalkerModels(0, true));
            Assert.False(await walker.ReadAsync());
            Assert.True(walker.IsRead);
        });

        // MainScene loads the city's nodes before login; the city page shows the login's sneaker on a bonus node.
        [Fact]
        public Task PlacesTheBonusSneakerOnABonusNode() => GameModelTests.Run(game =>
        {
            var sneaker = Assert.Single(game.City.CityNpc.BonusSneakers.Items);
            Assert.Equal(1, sneaker.Position.Y);
            return Task.CompletedTask;
        }, game => game.City.CityNpc.InitializeNodes(
            Resources.Load<TextAsset>("City/Nodes/WalkerNodes").text, Resources.Load<TextAsset>("City/Nodes/BonusNodes").text));
    }
}
