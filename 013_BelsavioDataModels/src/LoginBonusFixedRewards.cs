/*
 * Holds a fixed reward bundle: reward plans, a character image id and name, and a list of
 * messages, each reachable by index like the other records. It is registered as a standalone
 * ComplexTypeInfo with a factory, not as part of a base/child family. After the fields are filled
 * in, a MasterRepository is handed in through IDependent, kept in _masters and passed on to the
 * reward plans.
 */
using System;
using GeneratedCommon.Dependency;
using WelneLio.Inventories;
using static System.Nullable;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;
[assembly: TypeRegistration(typeof(Belsavio.DataModels.LoginBonusFixedRewards))]

namespace Belsavio.DataModels
{
    public class LoginBonusFixedRewards: IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
    {
        static LoginBonusFixedRewards()
        {
            // Only character_image_id carries the true flag, and it is the only index the number
            // accessors handle.
            TypeRepository.Register(typeof(LoginBonusFixedRewards),
                new ComplexTypeInfo(typeof(LoginBonusFixedRewards), new RecordFieldInfo [] {
                    new RecordFieldInfo(typeof(RewardPlan[]), "rewards", 0, false),
        new RecordFieldInfo(typeof(Int32), "character_image_id", 1, true),
        new RecordFieldInfo(typeof(String), "character_name", 2, false),
        new RecordFieldInfo(typeof(DramaMessage[]), "messages", 3, false),

                },
                    -1162512618,
                    () => new LoginBonusFixedRewards(),
                    null
                ));
        }

        /// <summary>
        /// Null until SetRepository runs. It is protected, so derived types can read it.
        /// </summary>
        protected MasterRepository _masters;
        
        public RewardPlan[] Rewards { get; set; }
        public Int32 CharacterImageId { get; set; }
        public String CharacterName { get; set; }
        public DramaMessage[] Messages { get; set; }
        public LoginBonusFixedRewards()
        {
        }

        public LoginBonusFixedRewards(RewardPlan[] rewards, Int32 characterImageId, String characterName, DramaMessage[] messages)
        {
            this.Rewards = rewards;
            this.CharacterImageId = characterImageId;
            this.CharacterName = characterName;
            this.Messages = messages;
        }

        #region IRecordAccessor Members

        object IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Rewards;
        case 1: return CharacterImageId;
        case 2: return CharacterName;
        case 3: return Messages;

                default: return null;
            }
        }
        /// <summary>
        /// Rewards, CharacterName and Messages are not numeric, so only index 1 returns a real
        /// value.
        /// </summary>
        Number IRecordNumberAccessor.GetNumber(int index)
        {
            switch (index)
            {
                case 1: return CharacterImageId;

                default: return default;
            }
        }

        /// <summary>
        /// Array fields take null or an array of the exact element type. Any other object throws
        /// InvalidCastException.
        /// </summary>
        void IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Rewards = (RewardPlan[])value; break;
        case 1: CharacterImageId = (Int32)value; break;
        case 2: CharacterName = (String)value; break;
        case 3: Messages = (DramaMessage[])value; break;

            }
        }
        void IRecordNumberAccessor.SetNumber(int index, Number value)
        {
            switch (index)
            {
                case 1: CharacterImageId = value; break;

            }
        }

        /// <summary>
        /// Returns whatever SetRepository stored, so it yields null before that call.
        /// </summary>
        private MasterRepository MasterRepository => _masters;
        /// <summary>
        /// Forwards only to Rewards, and only if it is already set at call time. Rewards assigned
        /// later will not receive the repository unless this is called again. Messages is not given
        /// the repository.
        /// </summary>
        void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            if (Rewards != null) Rewards.SetRepository(repository);
        }

        #endregion
    }
}
