namespace Belsavio.DataModels
{
    /// <summary>
    /// Parameter kinds whose declaration order differs from their values, which are 0 to 3, 6 and
    /// 7; 4 and 5 are unassigned.
    /// </summary>
    public enum ParameterType
    {
        None      = 0,
        Increment = 7,
        Value     = 3,
        Point     = 6,
        Gain      = 2,
        Grade     = 1,
    }
}
