using System.Collections.Generic;
using System.Threading.Tasks;
using Belsavio.DataModels;
using GeneratedCommon.Tasks;

namespace Belsavio.Pages.City
{
    /// <summary>
    /// A character in the city, with its voices, message type, drama and rewards.
    /// </summary>
    public interface ICityNpcContentModel
    {
        string Name { get; }
        /// <summary>
        /// Null when there is no message icon.
        /// </summary>
        int? MessageIconImageId { get; }
        string[] Voices { get; }
        /// <summary> メッセージタイプ </summary>
        CityNpcMessageType MessageType { get; }
        DramaMaster DramaMaster { get; }
        
        /// <summary> 報酬プラン </summary>
        IEnumerable<RewardPlan> Rewards { get; }
        
        /// <summary> 読んだか true:読んだ false:もう読んでいない </summary>
        Task<bool> ReadAsync();
        
        /// <summary> 報酬をお知らせする </summary>
        void NoticeRewards();
    }
}
