namespace Belsavio.DataModels
{
    /// <summary>
    /// 経験値によってレベルが定義されるマスターを識別します。
    /// レベルが定義されるマスターは、次のレベルに対する経験値の要求量が定義されていることが前提です。
    /// </summary>
    public interface ILevelIndex
    {

        /// <summary>
        /// 次のレベルに上がるために必要な経験値を返します。
        /// </summary>
        long? RequiredExp
        {
            // Nullable, so a master row can leave the next requirement undefined, such as at the
            // top level.
            get;
        }
    }

}
