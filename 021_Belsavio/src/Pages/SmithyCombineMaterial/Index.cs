namespace Belsavio.Pages.SmithyCombineMaterial
{
    /// <summary>
    /// The navigator's state keys; Home (0) is no state, so it ends the group, and Material names
    /// the material page group.
    /// </summary>
    public enum Index
    {
        Home = 0,
        SmithyCombineMaterialSelection = 1,
        SmithyCombineMaterial = 2,
        Material = 3,
    }
}
