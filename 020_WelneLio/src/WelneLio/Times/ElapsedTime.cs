namespace WelneLio.Times
{
    /// <summary>
    /// 経過時間
    /// </summary>
    public struct ElapsedTime
    {
    }
}
