namespace Belsavio.DataModels
{
    /// <summary>
    /// 移動を伴うジョブを表します。
    /// </summary>
    public interface IOperationalJob : IBattleJob, IExpiration, IJobSoldier
    {
        /// <summary>
        /// ジョブ種別識別子を返します。
        /// </summary>
        JobType Discriminator
        {
            // Job kind used to tell apart the concrete operational job types sharing this
            // interface.
            get;
        }

        /// <summary>
        /// 目的地の座標を返します。
        /// </summary>
        PositionIndex Destination
        {
            // Destination as a grid index, while GetPosition returns a vector that can lie between
            // cells during movement.
            get;
        }

        /// <summary>
        /// 現在の座標を返します。
        /// </summary>
        PositionVector GetPosition();

        /// <summary>
        /// ジョブによって実行される操作の種類を返します。
        /// </summary>
        OperationType OperationType
        {
            // The operation performed at the destination, held apart from Discriminator.
            get;
        }
    }
}
