/*
 * Lists the states a hero can be in when chosen for a march.
 */
namespace Belsavio.Pages.March {
  public enum ValiantAvailability {
    None,
    Available,

    OnMarch,
    Dead,
    Captured,
    Sealed,
    LackEnergy,

    LackMaxEnergy,
    CannotReinforcement,
    CannotMarshall,
    GoBack,
    OnCollection,
    RallyPreparation,
  }
}
