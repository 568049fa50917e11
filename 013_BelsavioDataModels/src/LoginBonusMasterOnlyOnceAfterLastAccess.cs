/*
 * Describes a login bonus of kind OnlyOnceAfterLastAccess. It adds a seconds threshold since last
 * access, fixed rewards, character details, messages, a push notification title and an optional
 * follow-up drama id to the common login bonus fields. The static constructor registers its twelve
 * fields with the type repository, and the indexed accessors read and write them by position.
 * SetRepository attaches the master repository to the record and to its rewards. DramaMaster and
 * the IDramaHolder.Drama view then look the follow-up drama up through that repository, so
 * SetRepository should run before either is read.
 */
#pragma warning disable 1591

using System;

using GeneratedCommon;
using GeneratedCommon.Serialization;
using GeneratedCommon.Dependency;

using Belsavio.DataModels;
using Belsavio.Models;

namespace Belsavio.DataModels
{
    // LoginBonusMasterOnlyOnceAfterLastAccess

    public class LoginBonusMasterOnlyOnceAfterLastAccess : LoginBonusMaster, ILoginBonusFixedRewards, IDramaHolder, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
    {
        #region Fields, properties and indexers

        /// <summary>
        /// The result is null when no drama master is resolved. Otherwise it is the first entry of
        /// its Dramas, and an empty Dramas array would throw when indexed at 0.
        /// </summary>
        Drama IDramaHolder.Drama { get { return DramaMaster?.Dramas[0]; } }

        /// <summary>
        /// This is the value that LoginBonusMasterExtensions.IsUserReturned tests for.
        /// </summary>
        public override LoginBonusMasterType Discriminator { get { return LoginBonusMasterType.OnlyOnceAfterLastAccess; } }

        public int SecondsAfterLastAccess { get; set; }

        public RewardPlan[] Rewards { get; set; }

        public int CharacterImageId { get; set; }

        public string CharacterName { get; set; }

        public DramaMessage[] Messages { get; set; }

        public string PushNotificationTitle { get; set; }

        public int? AfterDramaMasterId { get; set; }

        #endregion

        #region Constructors

        public LoginBonusMasterOnlyOnceAfterLastAccess() { }

        public LoginBonusMasterOnlyOnceAfterLastAccess(
            int id
            , bool isEnable
            , int order
            , string name
            , int imageId
            , int secondsAfterLastAccess
            , RewardPlan[] rewards
            , int characterImageId
            , string characterName
            , DramaMessage[] messages
            , string pushNotificationTitle
            , int? afterDramaMasterId )
        {
            Id = id;
            IsEnable = isEnable;
            Order = order;
            Name = name;
            ImageId = imageId;
            SecondsAfterLastAccess = secondsAfterLastAccess;
            Rewards = rewards;
            CharacterImageId = characterImageId;
            CharacterName = characterName;
            Messages = messages;
            PushNotificationTitle = pushNotificationTitle;
            AfterDramaMasterId = afterDramaMasterId;
        }

        #endregion

        #region Type info

        #pragma warning disable 219,162
        /// <summary>
        /// Positions 0 to 4 hold the fields shared by login bonus masters: id, is_enable, order,
        /// name and image_id. These are followed by the fields specific to this kind, up to
        /// after_drama_master_id at 11, and the accessor case numbers below follow the same
        /// positions.
        /// </summary>
        static LoginBonusMasterOnlyOnceAfterLastAccess()
        {
            int number = 6;
            Type T = typeof( LoginBonusMasterOnlyOnceAfterLastAccess );
            GeneratedCommon.Reflection.TypeRepository.Register( T, new GeneratedCommon.Reflection.MergedChildTypeInfo( typeof(LoginBonusMasterOnlyOnceAfterLastAccess), new GeneratedCommon.Reflection.RecordFieldInfo[]{ new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int), "id", 0, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(bool), "is_enable", 1, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int), "order", 2, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(string), "name", 3, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int), "image_id", 4, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int), "seconds_after_last_access", 5, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(RewardPlan[]), "rewards", 6, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int), "character_image_id", 7, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(string), "character_name", 8, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(DramaMessage[]), "messages", 9, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(string), "push_notification_title", 10, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int?), "after_drama_master_id", 11, true ) }, -154009328, () => new LoginBonusMasterOnlyOnceAfterLastAccess(), number, null ) );
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get( int index )
        {
            switch ( index )
            {
                case 0: return Id;
                case 1: return IsEnable;
                case 2: return Order;
                case 3: return Name;
                case 4: return ImageId;
                case 5: return SecondsAfterLastAccess;
                case 6: return Rewards;
                case 7: return CharacterImageId;
                case 8: return CharacterName;
                case 9: return Messages;
                case 10: return PushNotificationTitle;
                case 11: return AfterDramaMasterId;
                default: return null;
            }
        }

        /// <summary>
        /// Only the integer, boolean and nullable-integer fields (indices 0, 1, 2, 4, 5, 7 and 11)
        /// have numeric forms. Strings and arrays return the default Number.
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber( int index )
        {
            switch ( index )
            {
                case 0: return Id;
                // The boolean is converted explicitly to Number here, and SetNumber converts it
                // back with (bool).
                case 1: return (GeneratedCommon.Serialization.Number)IsEnable;
                case 2: return Order;
                case 4: return (int)ImageId;
                case 5: return (int)SecondsAfterLastAccess;
                case 7: return (int)CharacterImageId;
                case 11: return (int?)AfterDramaMasterId;
                default: return default(GeneratedCommon.Serialization.Number); 
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // Unboxing null or a mismatched type into the non-nullable int, bool or string
                // fields throws. Only AfterDramaMasterId at index 11 accepts null.
                case 0: Id = (int)value; break;
                case 1: IsEnable = (bool)value; break;
                case 2: Order = (int)value; break;
                case 3: Name = (string)value; break;
                case 4: ImageId = (int)value; break;
                case 5: SecondsAfterLastAccess = (int)value; break;
                case 6: Rewards = (RewardPlan[])value; break;
                case 7: CharacterImageId = (int)value; break;
                case 8: CharacterName = (string)value; break;
                case 9: Messages = (DramaMessage[])value; break;
                case 10: PushNotificationTitle = (string)value; break;
                case 11: AfterDramaMasterId = (int?)value; break;
                default: break;
            }
        }

        void GeneratedCommon.Reflection.IRecordNumberAccessor.SetNumber( int index, GeneratedCommon.Serialization.Number value )
        {
            switch ( index )
            {
                case 0: Id = (int)value; break;
                case 1: IsEnable = (bool)value; break;
                case 2: Order = (int)value; break;
                case 4: ImageId = (int)value; break;
                case 5: SecondsAfterLastAccess = (int)value; break;
                case 7: CharacterImageId = (int)value; break;
                case 11: AfterDramaMasterId = (int?)value; break;
                default: break;
            }
        }

        /// <summary>
        /// The repository is also passed to Rewards when that array is present, so reward plans can
        /// resolve their own references. A null Rewards array is skipped rather than throwing.
        /// </summary>
        void GeneratedCommon.IDependent<MasterRepository>.SetRepository( MasterRepository repository )
        {
            _masters = repository;
            if (Rewards != null) Rewards.SetRepository( repository );
        }

        #pragma warning restore 219,162
        #endregion

        #region Related elements

        /// <summary>
        /// The lookup runs on each read and is not cached. It passes the nullable
        /// AfterDramaMasterId as it stands and goes through MasterRepository, so it expects
        /// SetRepository to have run.
        /// </summary>
        public DramaMaster DramaMaster { get { return MasterRepository.GetDrama( AfterDramaMasterId ); } }

        #endregion
    }
}

#pragma warning restore 1591
