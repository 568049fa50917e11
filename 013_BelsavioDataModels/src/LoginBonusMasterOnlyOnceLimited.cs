/*
 * Describes a login bonus of kind OnlyOnceLimited. It adds an optional banner id, a Period, fixed
 * rewards, character details, messages and an optional follow-up drama id to the common login
 * bonus fields. The static constructor registers the twelve fields with the type repository, and
 * the indexed accessors read and write them by position. SetRepository attaches the master
 * repository to the record and its rewards. DramaMaster and IDramaHolder.Drama later resolve the
 * follow-up drama through that repository, so SetRepository should come first.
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
    // LoginBonusMasterOnlyOnceLimited

    public class LoginBonusMasterOnlyOnceLimited : LoginBonusMaster, ILoginBonusFixedRewards, IDramaHolder, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.Reflection.IRecordNumberAccessor, GeneratedCommon.IDependent<MasterRepository>
    {
        #region Fields, properties and indexers

        /// <summary>
        /// The result is null if no drama master is resolved. If one is resolved, its Dramas array
        /// must be non-empty, because entry 0 is read.
        /// </summary>
        Drama IDramaHolder.Drama { get { return DramaMaster?.Dramas[0]; } }

        /// <summary>
        /// LoginBonusMasterExtensions.IsLimited treats this kind as limited.
        /// </summary>
        public override LoginBonusMasterType Discriminator { get { return LoginBonusMasterType.OnlyOnceLimited; } }

        public int? BannerId { get; set; }

        public Period Period { get; set; }

        public RewardPlan[] Rewards { get; set; }

        public int CharacterImageId { get; set; }

        public string CharacterName { get; set; }

        public DramaMessage[] Messages { get; set; }

        public int? AfterDramaMasterId { get; set; }

        #endregion

        #region Constructors

        public LoginBonusMasterOnlyOnceLimited() { }

        public LoginBonusMasterOnlyOnceLimited(
            int id
            , bool isEnable
            , int order
            , string name
            , int imageId
            , int? bannerId
            , Period period
            , RewardPlan[] rewards
            , int characterImageId
            , string characterName
            , DramaMessage[] messages
            , int? afterDramaMasterId )
        {
            Id = id;
            IsEnable = isEnable;
            Order = order;
            Name = name;
            ImageId = imageId;
            BannerId = bannerId;
            Period = period;
            Rewards = rewards;
            CharacterImageId = characterImageId;
            CharacterName = characterName;
            Messages = messages;
            AfterDramaMasterId = afterDramaMasterId;
        }

        #endregion

        #region Type info

        #pragma warning disable 219,162
        /// <summary>
        /// Positions 0 to 4 repeat the shared login bonus fields in the same order as the other
        /// login bonus kinds. banner_id and period take positions 5 and 6, which shifts rewards and
        /// the later fields to 7 through 11.
        /// </summary>
        static LoginBonusMasterOnlyOnceLimited()
        {
            int number = 4;
            Type T = typeof( LoginBonusMasterOnlyOnceLimited );
            GeneratedCommon.Reflection.TypeRepository.Register( T, new GeneratedCommon.Reflection.MergedChildTypeInfo( typeof(LoginBonusMasterOnlyOnceLimited), new GeneratedCommon.Reflection.RecordFieldInfo[]{ new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int), "id", 0, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(bool), "is_enable", 1, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int), "order", 2, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(string), "name", 3, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int), "image_id", 4, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int?), "banner_id", 5, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(Period), "period", 6, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(RewardPlan[]), "rewards", 7, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int), "character_image_id", 8, true ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(string), "character_name", 9, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(DramaMessage[]), "messages", 10, false ), new GeneratedCommon.Reflection.RecordFieldInfo( typeof(int?), "after_drama_master_id", 11, true ) }, 615616958, () => new LoginBonusMasterOnlyOnceLimited(), number, null ) );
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
                case 5: return BannerId;
                case 6: return Period;
                case 7: return Rewards;
                case 8: return CharacterImageId;
                case 9: return CharacterName;
                case 10: return Messages;
                case 11: return AfterDramaMasterId;
                default: return null;
            }
        }

        /// <summary>
        /// Numeric forms exist for indices 0, 1, 2, 4, 5, 8 and 11. The Period at 6 and the strings
        /// and arrays fall through to the default Number.
        /// </summary>
        GeneratedCommon.Serialization.Number GeneratedCommon.Reflection.IRecordNumberAccessor.GetNumber( int index )
        {
            switch ( index )
            {
                case 0: return Id;
                // The boolean is converted explicitly to Number, and SetNumber reverses this with
                // (bool).
                case 1: return (GeneratedCommon.Serialization.Number)IsEnable;
                case 2: return Order;
                case 4: return (int)ImageId;
                case 5: return BannerId;
                case 8: return CharacterImageId;
                case 11: return AfterDramaMasterId;
                default: return default(GeneratedCommon.Serialization.Number); 
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set( int index, object value )
        {
            switch ( index )
            {
                // Unboxing null into the int or bool fields throws. BannerId and
                // AfterDramaMasterId are nullable and accept null.
                case 0: Id = (int)value; break;
                case 1: IsEnable = (bool)value; break;
                case 2: Order = (int)value; break;
                case 3: Name = (string)value; break;
                case 4: ImageId = (int)value; break;
                case 5: BannerId = (int?)value; break;
                // The cast to Period throws if the stored object is of another type, while null is
                // accepted.
                case 6: Period = (Period)value; break;
                case 7: Rewards = (RewardPlan[])value; break;
                case 8: CharacterImageId = (int)value; break;
                case 9: CharacterName = (string)value; break;
                case 10: Messages = (DramaMessage[])value; break;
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
                case 5: BannerId = (int?)value; break;
                case 8: CharacterImageId = (int)value; break;
                case 11: AfterDramaMasterId = (int?)value; break;
                default: break;
            }
        }

        /// <summary>
        /// The repository is also forwarded to the Rewards array when it is non-null, and skipped
        /// when Rewards is null.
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
        /// The lookup is repeated on each read and not cached. It goes through MasterRepository
        /// with the nullable AfterDramaMasterId, so it expects SetRepository to have run.
        /// </summary>
        public DramaMaster DramaMaster { get { return MasterRepository.GetDrama( AfterDramaMasterId ); } }

        #endregion
    }
}

#pragma warning restore 1591
