using System;


namespace Belsavio.DataModels
{
    public interface ILoginBonusFixedRewards
    {
        /// <summary>
        /// 登場人物の画像 ID を返します。
        /// </summary>
        int CharacterImageId
        {
            // Image and name identify who speaks the Messages shown with the rewards.
            get;
        }

        /// <summary>
        /// 登場人物の名前を返します。
        /// </summary>
        String CharacterName
        {
            get;
        }

        /// <summary>
        /// セリフを返します。
        /// </summary>
        DramaMessage[] Messages
        {
            get;
        }

        /// <summary>
        /// 報酬通知時のアイテムを返します。
        /// </summary>
        RewardPlan[] Rewards
        {
            // Items shown when the reward is announced.
            get;
        }
    }
}
