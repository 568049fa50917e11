/*
 * Builds content models for the city places and answers lookups on them: a free place for a new
 * building, the place a quest goal points at, or a place by id. The constructor creates the models
 * once and sorts them by Order, and every later query filters that fixed array. BeginMove puts
 * every item into a move-selection mode and returns a disposable that resets all of them to
 * Normal, so callers must dispose it to leave move mode.
 */
namespace Belsavio.Pages.City
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Disposables;
    using Belsavio.DataModels;
    using Belsavio.Models;
    using WelneLio.Inventories;

    public class CityBuildingViewModel
    {
        private readonly MasterRepository _masters;
        /// <summary>
        /// Fallback ranking by place id, used only when the master's RecommendedPlaceIds does not
        /// contain the place; lower values are preferred.
        /// </summary>
        private static Dictionary<int, int> _recommendedPlaceOrderTable = new Dictionary<int, int>()
        {
            { 21, 1001 },
            { 23, 1003 },
            { 24, 1004 },
            { 25, 1002 },
            { 37, 1001 },
            { 38, 1003 },
            { 43, 1002 },
            { 44, 1004 }
        };

        public CityBuildingViewModel(GameModel game)
        {
            _masters = game.Masters;
            InventoryItemHolder<JobContentModel> buildingJob = game.City.RelatedJob;
            var places = CityPlace.Create(game.Masters.CityPlaces, game.Repository);
            this.Items = places
                 .SelectMany(place => CreateContentModels(place, buildingJob, game.Expedition))
                 .OrderBy(x => x.Order).ToArray();
        }

        public IEnumerable<CityBuildingContentModel> Items { get; private set; }

        /// <summary>
        /// A wall yields a front model and a back model, and the stronghold and expedition
        /// buildings get their own model types; each yield break keeps the plain model from also
        /// being added. Empty places and other building types get one plain model.
        /// </summary>
        private static IEnumerable<CityBuildingContentModel> CreateContentModels(CityPlace place, InventoryItemHolder<JobContentModel> buildingJob, ExpeditionModel expeditionModel)
        {
            var building = place.BuildingOutline.Item;
            if (building != null)
            {
                switch (building.BuildingMaster.Discriminator)
                {
                    case BuildingMasterType.Stronghold:
                        yield return new CityBuildingStrongholdContentModel(place, buildingJob);
                        yield break;
                    case BuildingMasterType.Wall:
                        yield return new CityBuildingWallContentModel(place, buildingJob, isFront: true);
                        yield return new CityBuildingWallContentModel(place, buildingJob, isFront: false);
                        yield break;
                    case BuildingMasterType.Expedition:
                        yield return new CityBuildingFlyingShipContentModel(place, buildingJob, expeditionModel);
                        yield break;
                }
            }

            yield return new CityBuildingContentModel(place, buildingJob);
        }

        /// <summary>
        /// Only empty places (no Outline) on the master's inside/outside side qualify, and a null
        /// IsInside counts as outside; returns null when no such place is left.
        /// </summary>
        public CityBuildingContentModel GetRecommendedPlace(BuildingMaster master)
        {
            return this.Items
                .Where(x => (x.Outline == null) && (x.IsInside == (master.IsInside ?? false)))
                .OrderBy(x => GetRecommendedOrder(x.PlaceId, master))
                .FirstOrDefault();
        }

        /// <summary>
        /// Places listed in the master's RecommendedPlaceIds rank by list index, then places in the
        /// static table, then everything else. Example: with RecommendedPlaceIds [37, 21], place 21
        /// gets 1, place 25 gets 1002 from the table and place 99 gets int.MaxValue. Listed places
        /// sort first whenever the list has fewer than 1001 entries.
        /// </summary>
        private static int GetRecommendedOrder(int placeId, BuildingMaster mst)
        {
            if ((mst != null) && (mst.RecommendedPlaceIds != null))
            {
                for (int i = 0; i < mst.RecommendedPlaceIds.Count(); i++)
                {
                    if (mst.RecommendedPlaceIds[i] == placeId)
                    {
                        return i;
                    }
                }
            }

            int value;
            if (_recommendedPlaceOrderTable.TryGetValue(placeId, out value))
            {
                return value;
            }

            return int.MaxValue;
        }

        public CityBuildingContentModel Get(QuestCompletion questCompletion)
        {
            switch (questCompletion.Discriminator)
            {
                case QuestCompletionType.BuildingGradeUp:
                    QuestCompletionBuildingGradeUp x = (QuestCompletionBuildingGradeUp)questCompletion;
                    // Grade 1 passes true as the second BuildingTarget argument and other grades
                    // pass null; Get(BuildingTarget) then picks either a recommended empty place
                    // or an existing building, according to IsBlank.
                    if (x.Grade == 1)
                    {
                        return this.Get(new BuildingTarget(x.BuildingMasterId, true));
                    }
                    else
                    {
                        return this.Get(new BuildingTarget(x.BuildingMasterId, null));
                    }

                case QuestCompletionType.CreateSoldier:
                    return this.Get(BuildingMasterType.Barracks);

                case QuestCompletionType.CraftEquipment:
                    return this.Get(BuildingMasterType.Smithy);

                default:
                    return null;
            }
        }

        public CityBuildingContentModel Get(BuildingTarget buildingTarget)
        {
            BuildingMaster master = _masters.GetBuilding(buildingTarget.MasterId);
            if (buildingTarget.IsBlank)
            {
                return GetRecommendedPlace(master);
            }

            return this.Get(master.Discriminator);
        }

        /// <summary>
        /// Returns the highest-grade built place of the type, or null if there is none; OrderBy is
        /// stable, so equal grades keep their Items order.
        /// </summary>
        private CityBuildingContentModel Get(BuildingMasterType type)
        {
            return this.Items
                .Where(x => (x.Outline != null) && (x.Outline.BuildingMaster.Discriminator == type))
                .OrderBy(x => -x.Outline.Grade)
                .FirstOrDefault();
        }

        public CityBuildingContentModel Get(int placeId)
        {
            return this.Items.FirstOrDefault(x => x.PlaceId == placeId);
        }

        /// <summary>
        /// The source is matched by reference, so it gets MoveSource even though CanMove would also
        /// accept it as its own destination.
        /// </summary>
        public IDisposable BeginMove(int sourcePlaceId)
        {
            CityBuildingContentModel source = this.Get(sourcePlaceId);
            foreach (var item in this.Items)
            {
                item.Mode = (object)source == (object)item
                    ? CityBuildingContentModel.SelectionMode.MoveSource
                    : CanMove(source, item)
                        ? CityBuildingContentModel.SelectionMode.MoveEnabled
                        : CityBuildingContentModel.SelectionMode.MoveDisabled;
            }

            return Disposable.Create(() =>
            {
                foreach (var item in this.Items)
                {
                    item.Mode = CityBuildingContentModel.SelectionMode.Normal;
                }
            });
        }

        private static bool CanMove(CityBuildingContentModel source, CityBuildingContentModel destination)
        {
            return source.IsInside == destination.IsInside
                && source.CanMoveBuilding
                && destination.CanMoveBuilding;
        }
    }
}
