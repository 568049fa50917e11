namespace Belsavio.DataModels
{
    /// <summary>
    /// Building kinds numbered from 1 to 18; values are fixed.
    /// </summary>
    public enum BuildingMasterType
    {
        Base = 0,
        Stronghold = 1,
        Wall = 2,
        Storehouse = 3,
        Strongroom = 4,
        Barracks = 5,
        Marketplace = 6,
        Hospital = 7,
        Watchtower = 8,
        Villa = 9,
        Farm = 10,
        LogginCamp = 11,
        Quarry = 12,
        Mine = 13,
        Academy = 14,
        Smithy = 15,
        Sanctuary = 16,
        MilitaryOffice = 17,
        Prison = 18,
        Expedition = 19,
    }
}
