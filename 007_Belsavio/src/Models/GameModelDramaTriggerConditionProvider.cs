/*
 * Turns current game state into drama trigger conditions, grouped by condition type, for callers
 * of IDramaTriggerConditionProvider. GetConditions picks a factory method by type, and GetOrCreate
 * runs it once, stores the resulting array in _conditions and returns that same array on later
 * calls, even if the game state has changed since. While the player is not logged in, or for an
 * unhandled type, a shared empty array is returned and nothing is stored. The factories read from
 * Parent's repositories, inventory, jobs, badges, payment and app info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belsavio.DataModels;

namespace Belsavio.Models
{
  public class GameModelDramaTriggerConditionProvider : IDramaTriggerConditionProvider
  {
    private GameModel Parent { get; }

    /// <summary>
    /// Can be null; CreateFromQuests guards it with the null-conditional operator.
    /// </summary>
    private MainQuest RecommendationQuest => Parent.Quest.RecommendationQuest;

    /// <summary>
    /// Cache of built condition arrays, one per type; nothing in this class removes entries, so
    /// each type reflects the state at its first request.
    /// </summary>
    private Dictionary<DramaTriggerConditionType, DramaTriggerCondition[]> _conditions = new Dictionary<DramaTriggerConditionType, DramaTriggerCondition[]>();

    public GameModelDramaTriggerConditionProvider(GameModel parent)
    {
      Parent = parent;
    }

    public IEnumerable<DramaTriggerCondition> GetConditions(DramaTriggerConditionType type)
    {
      // Returning before GetOrCreate keeps logged-out calls from caching empty results that would
      // outlive the login.
      if (!Parent.Login.IsLoggedIn)
        return Empty;

      switch (type)
      {
        case DramaTriggerConditionType.Job:
          return GetOrCreate(type, CreateFromJobs);
        case DramaTriggerConditionType.Building:
          return GetOrCreate(type, CreateFromBuildings);
        case DramaTriggerConditionType.ValiantTemplate:
          return GetOrCreate(type, CreateFromValiantTemplates);
        case DramaTriggerConditionType.QuestCompleted:
          return GetOrCreate(type, CreateFromQuests);
        case DramaTriggerConditionType.EquipmentDelivered:
          return GetOrCreate(type, CreateFromCraft);
        case DramaTriggerConditionType.HeroStatusType:
          return GetOrCreate(type, CreateFromHeroStatus);
        case DramaTriggerConditionType.Badge:
          return GetOrCreate(type, CreateFromBadge);
        case DramaTriggerConditionType.EmptyMarchCount:
          return GetOrCreate(type, CreateFromEmptyMarchCount);
        case DramaTriggerConditionType.SoldierCount:
          return GetOrCreate(type, CreateFromSoldiers);
        case DramaTriggerConditionType.WoundedSoldierCount:
          return GetOrCreate(type, CreateFromWoundedSoldiers);
        case DramaTriggerConditionType.TreasureBox:
          return GetOrCreate(type, CreateFromTreasureBox);
        case DramaTriggerConditionType.RecommendedSkuGroupID:
          return GetOrCreate(type, CreateFromRecommendedSkuGroup);
        case DramaTriggerConditionType.Period:
          return GetOrCreate(type, CreateFromServerTime);
        case DramaTriggerConditionType.RankingEvent:
          return GetOrCreate(type, CreateFromRankingEvent);
        case DramaTriggerConditionType.LanguageCode:
          return GetOrCreate(type, CreateFromLanguageCode);
        case DramaTriggerConditionType.Platform:
          // A single positive condition listing only the running client's platform.
          return GetOrCreate(type, () => new[] { new DramaTriggerConditionPlatform(true, new[] { Parent.AppInfo.ClientPlatform }) });
        case DramaTriggerConditionType.Transmigrated:
          return GetOrCreate(type, CreateFromTransmigrate);
        default:
          return Empty;
      }
    }
    
    /// <summary>
    /// ToArray forces the lazy factory to run now, so the stored array is a snapshot taken at the
    /// first request; later calls for the same type return that array without calling the factory
    /// again.
    /// </summary>
    private DramaTriggerCondition[] GetOrCreate<T>(DramaTriggerConditionType type, Func<IEnumerable<T>> createFunc) where T : DramaTriggerCondition
    {
      if (_conditions.TryGetValue(type, out var value))
      {
        return value;
      }

      var items = createFunc().ToArray();
      _conditions[type] = items;
      return items;
    }

    private IEnumerable<DramaTriggerConditionTransmigrated> CreateFromTransmigrate()
    {
      yield return new DramaTriggerConditionTransmigrated(Parent.Repository.IsTransmigrator.Item);
    }
    
    private IEnumerable<DramaTriggerConditionLanguageCode> CreateFromLanguageCode()
    {
      yield return new DramaTriggerConditionLanguageCode(isPositive: true, new [] { Parent.AppInfo.LanguageCode() });
    }

    private IEnumerable<DramaTriggerConditionRankingEvent> CreateFromRankingEvent()
    {
      // A null list yields no conditions, which gets cached as an empty array.
      if (Parent.Repository.RankingEventOutlines.Items != null)
      {
        foreach (var ev in Parent.Repository.RankingEventOutlines.Items)
        {
          yield return new DramaTriggerConditionRankingEvent(true, ev.SlotId, ev.EventId);
        }
      }
    }

    /// <summary>
    /// Start and end are both the server time at creation, so the condition describes a single
    /// instant.
    /// </summary>
    private IEnumerable<DramaTriggerConditionPeriod> CreateFromServerTime()
    {
      var serverTime = Parent.Repository.Time.CurrentServerTime;
      yield return new DramaTriggerConditionPeriod(isPositive: true, serverTime, serverTime);
    }

    private IEnumerable<DramaTriggerConditionRecommendedSkuGroupID> CreateFromRecommendedSkuGroup()
    {
      var recommendedSkuItem = Parent.Payment.ChoosedSkuItemForSideMenu;
      if (recommendedSkuItem != null)
      {
        yield return new DramaTriggerConditionRecommendedSkuGroupID(true, recommendedSkuItem.SkuGroup.Id);
      }
    }

    /// <summary>
    /// Yields one condition per box type and then a final one with a null MasterId holding the
    /// total; boxes A×2 and B×3 give (A,2), (B,3), (null,5), and an empty inventory gives only
    /// (null,0).
    /// </summary>
    private IEnumerable<DramaTriggerConditionTreasureBox> CreateFromTreasureBox()
    {
      var total = 0;
      foreach (var box in Parent.Inventory.Stackables.TreasureBoxes.Items)
      {
        var count = (int)box.Quantity;
        total += count;
        yield return new DramaTriggerConditionTreasureBox(true, box.MasterId, count);
      }
      yield return new DramaTriggerConditionTreasureBox(true, null, total);
    }

    private IEnumerable<DramaTriggerConditionWoundedSoldierCount> CreateFromWoundedSoldiers()
    {
      yield return new DramaTriggerConditionWoundedSoldierCount(isPositive: true, Parent.Soldier.OffenseSoldierRepository.GetWoundedSoldiers(false, WoundedSoldiersAggregationTarget.Any).GetQuantity());
    }

    private IEnumerable<DramaTriggerConditionSoldierCount> CreateFromSoldiers()
    {
      yield return new DramaTriggerConditionSoldierCount(isPositive: true, Parent.Soldier.OffenseSoldierRepository.Soldiers.Items.GetQuantity());
    }

    /// <summary>
    /// Free march slots are the slot capacity minus marches in progress; 5 slots with 2 marches
    /// give 3.
    /// </summary>
    private int GetEmptyMarchCount() => Parent.Repository.CityAbility.MarchSlotCount - Parent.Jobs.MarchCount;

    private IEnumerable<DramaTriggerConditionEmptyMarchCount> CreateFromEmptyMarchCount()
    {
      yield return new DramaTriggerConditionEmptyMarchCount(true, GetEmptyMarchCount());
    }
    
    /// <summary>
    /// Only badges with a positive count produce a condition, so an all-zero set yields none.
    /// </summary>
    private IEnumerable<DramaTriggerConditionBadge> CreateFromBadge()
    {
      foreach (var badge in Parent.Badge.Badges)
      {
        if (badge.Count > 0)
        {
          yield return new DramaTriggerConditionBadge(true, badge.Type);
        }
      }
    }

    private IEnumerable<DramaTriggerConditionHeroStatusType> CreateFromHeroStatus()
    {
      var hero = Parent.Repository.Hero.Item;

      if (hero is not null)
      {
        // Rates are scaled to 10000; current 450 of capacity 600 gives 7500. The 10000L literal
        // makes the multiplication long before dividing, and a zero capacity gives 0 instead of
        // dividing by zero.
        var lifeRate = (int)(hero.Life.Capacity > 0 ? (hero.Life.Current * 10000L) / hero.Life.Capacity : 0);
        var energyRate = (int)(hero.Energy.Capacity > 0 ? (hero.Energy.Current * 10000L) / hero.Energy.Capacity : 0);
        yield return new DramaTriggerConditionHeroStatusType(true, hero.StatusType, lifeRate, energyRate);
      }
    }

    private IEnumerable<DramaTriggerConditionEquipmentDelivered> CreateFromCraft()
    {
      // Delivered equipment is signalled by the CraftedEquipment badge count, not by a craft job.
      var count = Parent.Badge.GetBadgesCount(BadgeType.CraftedEquipment);
      if (count > 0)
      {
        yield return new DramaTriggerConditionEquipmentDelivered(true);
      }
    }

    private IEnumerable<DramaTriggerConditionQuestCompleted> CreateFromQuests()
    {
      // "is true" treats a missing recommendation quest the same as an uncompleted one.
      if (RecommendationQuest?.Quest.IsCompleted is true)
      {
        yield return new DramaTriggerConditionQuestCompleted(true);
      }
    }
    
    /// <summary>
    /// Merges buildings by master id: Value counts the buildings, and MinGrade and MaxGrade are
    /// both raised to the highest grade seen. Grades 3, 5 and 4 of one master give Value 3, with
    /// MinGrade and MaxGrade both 5.
    /// </summary>
    private IEnumerable<DramaTriggerConditionBuilding> CreateFromBuildings()
    {
      var dictionary = new Dictionary<int, DramaTriggerConditionBuilding>();

      foreach (var building in Parent.Repository.BuildingRepository.GetBuildings().ToArray())
      {
        // Buildings that are both new and upgrading are left out of the count and grades.
        if (building.IsUpgrading(Parent.Repository.JobRepository) && building.IsNew)
          continue;
        
        if (dictionary.TryGetValue(building.BuildingMaster.Id, out var item))
        {
          item.Value += 1;
          if (building.Grade > item.MinGrade)
          {
            item.MinGrade = building.Grade;
            item.MaxGrade = building.Grade;
          }
          continue;
        }

        dictionary.Add(building.BuildingMaster.Id, new DramaTriggerConditionBuilding(true, building.BuildingMaster.Id, building.Grade, building.Grade, 1));
      }

      return dictionary.Values;
    }

    /// <summary>
    /// One condition per job, keyed by the job type as an int; isSpeedUp is true when the job can
    /// be shortened with a consumable.
    /// </summary>
    private IEnumerable<DramaTriggerConditionJob> CreateFromJobs()
    {
      var list = new List<DramaTriggerConditionJob>();
      
      foreach (var job in Parent.Repository.Jobs.Items.ToArray())
      {
        var isSpeedUp = job.ShorteningAbility == JobShorteningAbility.UseConsumable;
        var item = new DramaTriggerConditionJob(true, (int)job.Discriminator, null, null, isSpeedUp);
        // Building jobs set Value to the building master id, boost jobs set it to the parameter
        // code, and march jobs set MarchType; other job types keep both null.
        switch (job.Discriminator)
        {
          case JobType.Building:
            var jobBuilding = (JobBuilding)job;
            item.Value = jobBuilding.Building.BuildingMaster.Id;
            break;
          case JobType.March:
            var jobMarch = (JobMarch)job;
            item.MarchType = jobMarch.MarchType;
            break;
          case JobType.Boost:
            var jobBoost = (JobBoost)job;
            item.Value = jobBoost.Code.ParameterCode.Value;
            break;
        }

        list.Add(item);
      }

      return list;
    }

    /// <summary>
    /// Yields the current hero's template id with a null flag when a hero exists, and then always
    /// the first valiant template id with the flag set to true, so the result has one or two
    /// entries.
    /// </summary>
    private IEnumerable<DramaTriggerCondition> CreateFromValiantTemplates()
    {
      int? templateId = Parent.Repository.Hero.Item?.Info.TemplateId;
      if (templateId.HasValue)
      {
        yield return new DramaTriggerConditionValiantTemplate(true, templateId.Value, null);
      }

      var firstTemplateId = Parent.Repository.FirstValiantTemplateId.Item;
      yield return new DramaTriggerConditionValiantTemplate(true, firstTemplateId, true);
    }

    /// <summary>
    /// One static zero-length array shared by every empty return, so no new array is allocated for
    /// them.
    /// </summary>
    private static DramaTriggerCondition[] Empty { get; } = new DramaTriggerCondition[0];
  }
}
