namespace Belsavio.DataModels
{
    /// <summary>
    /// 経験値によってレベルを持つオブジェクトを識別します。
    /// それぞれのレベルに対して、経験値の要求量が定義されていることが前提です。
    /// </summary>
    public interface ILevelParameter
    {

        /// <summary>
        /// 経験値を返します。
        /// </summary>
        long Exp
        {
            // Total experience; Level is derived from it against the per-level requirements in
            // master data.
            get;
        }

        /// <summary>
        /// 現在の経験値でのレベルを返します。
        /// </summary>
        int Level
        {
            get;
        }

        /// <summary>
        /// 最大レベルを返します。
        /// 経験値の要求量がマスターデータに定義されている最大のレベルを返します。
        /// </summary>
        int MaxLevel
        {
            // The highest level with a requirement defined in master data, not a fixed cap.
            get;
        }

        /// <summary>
        /// 次のレベルに上がるために必要な経験値を返します。
        /// 次のレベルの経験値が存在しない場合は <see langword="null"/> が返されます。
        /// </summary>
        long? NextExp
        {
            // Null once no next level is defined, so progress bars must handle the top level.
            get;
        }

        /// <summary>
        /// 現在のレベルの要求経験値を返します。
        /// </summary>
        long CurrentLevelExp
        {
            // With NextExp this gives in-level progress: Exp 150, CurrentLevelExp 100 and NextExp
            // 200 is 50 of 100.
            get;
        }

        /// <summary>
        /// 最大のレベルの要求経験値を返します。
        /// </summary>
        long MaxLevelExp
        {
            get;
        }
    }
}
