/*
 * Pairs a chosen city menu entry with an optional numeric id, and maps each building type to the
 * ordered menu entries it offers. GetMenuTypes is an iterator, so none of its code runs until the
 * result is enumerated. Building types missing from its switch give an empty sequence. The
 * light-mode flag only adds an extra entry for the hospital and the wall.
 */
using System.Collections.Generic;
using Belsavio.DataModels;

namespace Belsavio.Pages.City
{
    public class CityMenuResult
    {
        /// <summary>
        /// Id defaults to 0 for entries that need no target. Both properties can still be changed
        /// after construction.
        /// </summary>
        public CityMenuResult(CityMenuResultType type, int id = 0)
        {
            Type = type;
            Id = id;
        }

        public CityMenuResultType Type { get; set; }
        public int Id { get; set; }
    }

    public static class CityMenuResultExtensions
    {
        /// <summary>
        /// Callers receive entries in the order they are yielded. For example, Wall with
        /// isWarEventLightMode true yields DefenseSoldierRepairing, DefenseSoldierCreation, then
        /// DefenseSoldierRepairingLight; with false it yields only the first two.
        /// </summary>
        public static IEnumerable<CityMenuResultType> GetMenuTypes(this BuildingMasterType masterType,  bool isWarEventLightMode)
        {
            switch (masterType)
            {
                // Barracks train offense soldiers; the healing entries belong to the hospital.
                case BuildingMasterType.Barracks:
                    yield return CityMenuResultType.OffenseSoldierCreation;
                    break;
                case BuildingMasterType.Hospital:
                    yield return CityMenuResultType.OffenseSoldierHealing;
                    // The light healing entry is added after the normal one, never in place of it.
                    if (isWarEventLightMode)
                    {
                        yield return CityMenuResultType.OffenseSoldierHealingLight;
                    }
                    break;
                case BuildingMasterType.Academy:
                    yield return CityMenuResultType.Research;
                    break;
                case BuildingMasterType.Smithy:
                    yield return CityMenuResultType.Smithy;
                    break;
                case BuildingMasterType.MilitaryOffice:
                    yield return CityMenuResultType.Reinforcement;
                    yield return CityMenuResultType.AllianceAttack;
                    yield return CityMenuResultType.Troops;
                    break;
                case BuildingMasterType.Watchtower:
                    yield return CityMenuResultType.Watchtower;
                    yield return CityMenuResultType.AllianceDefense;
                    break;
                case BuildingMasterType.Stronghold:
                    yield return CityMenuResultType.CitySummary;
                    yield return CityMenuResultType.Gallery;
                    break;
                case BuildingMasterType.Prison:
                    yield return CityMenuResultType.Prison;
                    break;
                case BuildingMasterType.Wall:
                    yield return CityMenuResultType.DefenseSoldierRepairing;
                    yield return CityMenuResultType.DefenseSoldierCreation;
                    if (isWarEventLightMode)
                    {
                        yield return CityMenuResultType.DefenseSoldierRepairingLight;
                    }
                    break;
                case BuildingMasterType.Expedition:
                    yield return CityMenuResultType.Expedition;
                    break;
            }
        }
    }
}
