namespace Belsavio
{
    /// <summary>
    /// Keys of the help masters that the client opens by name.
    /// </summary>
    public static class HelpMasterCode
    {
        public const string Transmigrate = "Transmigrate";
    }
}
