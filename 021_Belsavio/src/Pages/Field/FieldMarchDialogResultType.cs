namespace Belsavio.Pages.Field
{
    /// <summary>
    /// How the march dialog was closed.
    /// </summary>
    public enum FieldMarchDialogResultType
    {
        Cancel,
        March,
        PromoteRallyAttack,
    }
}
