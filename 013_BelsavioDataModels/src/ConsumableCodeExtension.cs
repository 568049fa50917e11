/*
 * Classifies packed consumable codes by their category and variation fields. Several predicates
 * pick out teleporter items within the Other category, and GetValueMasterType chooses which value
 * master a code maps to.
 */
using System;

namespace Belsavio.DataModels
{
  public static class ConsumableCodeExtension
  {
    /// <summary>
    /// Index 0 is the variation that ConsumableCode.Teleporter gives for Normal and for unmapped
    /// kinds, so every code built by ConsumableCode.Teleporter passes this test. Parameter and
    /// option bits are not checked.
    /// </summary>
    public static bool IsTeleporter(this ConsumableCode code)
    {
      return
          code.Type == ConsumableType.Other
          && (code.OtherIndex == default(OtherConsumableIndex)
              || code.OtherIndex == OtherConsumableIndex.RandomTeleporter
              || code.OtherIndex == OtherConsumableIndex.BeginnersTeleporter
              || code.OtherIndex == OtherConsumableIndex.PrimaryAreaTeleporter
              || code.OtherIndex == OtherConsumableIndex.SecondaryAreaTeleporter
              || code.OtherIndex == OtherConsumableIndex.ColosseumTeleporter
              || code.OtherIndex == OtherConsumableIndex.TransmigrateTeleporter
              || code.OtherIndex == OtherConsumableIndex.AllianceTeleporter);
    }

    public static bool IsWorldTeleporter(this ConsumableCode code)
    {
      return code.Type == ConsumableType.Other
             && (code.OtherIndex == OtherConsumableIndex.BeginnersTeleporter
                 || code.OtherIndex == OtherConsumableIndex.TransmigrateTeleporter);
    }

    public static bool IsCentralTeleporter(this ConsumableCode code)
    {
      return code.Type == ConsumableType.Other
          && (code.OtherIndex == OtherConsumableIndex.PrimaryAreaTeleporter
             || code.OtherIndex == OtherConsumableIndex.SecondaryAreaTeleporter);
    }

    public static bool IsSecondaryAreaTeleporter(this ConsumableCode code)
    {
      return code.Type == ConsumableType.Other
          && (code.OtherIndex == OtherConsumableIndex.SecondaryAreaTeleporter);
    }

    public static bool IsAllianceTeleporter(this ConsumableCode code)
    {
      return code.Type == ConsumableType.Other
          && (code.OtherIndex == OtherConsumableIndex.AllianceTeleporter);
    }

    public static bool IsBeginnersTeleporter(this ConsumableCode code)
    {
      return code.Type == ConsumableType.Other
             && (code.OtherIndex == OtherConsumableIndex.BeginnersTeleporter);
    }

    public static bool IsTransmigrateTeleporter(this ConsumableCode code)
    {
      return code.Type == ConsumableType.Other
             && (code.OtherIndex == OtherConsumableIndex.TransmigrateTeleporter);
    }

    /// <summary>
    /// The DummyAllianceHelp special boost is checked first, so it wins over any category.
    /// AllianceBoost and FixedBoost then share the Boost master.
    /// </summary>
    public static ConsumableValueMasterType GetValueMasterType(this ConsumableCode code)
    {
      if (code.ParameterCode.IsSpecialBoost &&
        code.ParameterCode.SpecialBoostType == SpecialBoostType.DummyAllianceHelp)
      {
        return ConsumableValueMasterType.DummyAllianceHelp;
      }
      else if (code.Type == ConsumableType.AllianceBoost || code.Type == ConsumableType.FixedBoost)
      {
        return ConsumableValueMasterType.Boost;
      }

      // Every other category is cast by its number, so ConsumableValueMasterType values must line
      // up with ConsumableType values for those categories.
      return (ConsumableValueMasterType)code.Type;
    }
  }
}
