namespace Belsavio.DataModels
{
    /// <summary>
    /// Where a relation contract between the player and the user a profile shows stands.
    /// </summary>
    public class RelationContractStatusInfo
    {
    }
}
