namespace GeneratedCommon
{
    /// <summary>
    /// A master id with its grade; equal when both are equal.
    /// </summary>
    public struct MasterPair<TMaster, TGrade>
    {
        public TMaster MasterId { get; }
        public TGrade Grade { get; }

        public MasterPair(TMaster masterId, TGrade grade)
        {
            MasterId = masterId;
            Grade = grade;
        }
    }
}
