/*
 * Defines the view-model contract for an alliance operation detail page and the enums it uses. The
 * view model exposes slot and soldier counts as Fraction<long> values, the send-reinforcement
 * button state, the list of receiving reinforcements, a title, list text and a march-distance
 * check. It also pushes canceled jobs and forced page-back reasons through observables.
 * OperationType lists the display situations, RallyAttackContentMode the two states of the detail
 * list, and SendReinforcementButtonState the three button states.
 */
using System;
using System.Collections.Generic;
using WelneLio.Common;
using Belsavio.DataModels;

namespace Belsavio.Pages.AllianceOperation
{
    public enum AllianceOperationPageBackReason
    {
        ErrorOccurred,
        CrystalCastleRobbed,
        /// <summary>
        /// None is declared last, so its value is 2 rather than the 0 that an unset field holds.
        /// </summary>
        None,
    }

    public interface IAllianceOperationDetailViewModel
    {
        Fraction<long> OperationSlotCountFraction { get; }
        Fraction<long> SoldierQuantityFraction { get; }
        SendReinforcementButtonState SendReinforcementButtonState { get; }
        IEnumerable<AllianceOperationDetailContentModelBase> ReceivingReinforcements { get; }

        DestinationStatus GetSendReinforcementClickResult();

        IObservable<Job> JobCanceled { get; }
        
        string Title { get; }
        string ContentListText { get; }

        bool IsTooFarToMarch { get; }
        int MaxMarchDistance { get; }
        
        IObservable<AllianceOperationPageBackReason> ForcePageBack { get; }
    }

    /// <summary>
    /// 表示状況。
    /// </summary>
    public enum OperationType
    {
        /// <summary>
        /// 自領地出撃中、またはすでに領地に就いている
        /// </summary>
        MyReinforcement,
        /// <summary>
        /// 他人領地出撃中、陣中
        /// </summary>
        Reinforcement,
        /// <summary>
        /// 陣地出撃中
        /// </summary>
        CrystalCastel,
        /// <summary>
        /// 敵領地への共同攻撃の出撃中
        /// </summary>
        SentRallyAttack,
        /// <summary>
        /// 共同攻撃を受けている。他領地から敵が来てる
        /// </summary>
        ReceivedRallyAttack,
        /// <summary>
        /// 以下もあるが遷移しない
        /// CancelingSortie(キャンセル中), Attacking(突撃中), Returning(帰還中)
        /// </summary>
        RallyAttackDetail,
        Player,
        AllianceMember,
        AutonomousCastle,
    }
    
    /// <summary>
    /// アラート詳細を表示するリストの遷移状態管理。
    /// </summary>
    public enum RallyAttackContentMode
    {
        /// <summary>
        /// アラート詳細中央に表示
        /// </summary>
        Top,
        /// <summary>
        /// リスト タップして詳細を見る
        /// </summary>
        Detail,
    }

    public enum SendReinforcementButtonState
    {
        Invisible,
        Enable,
        Disable,
    }
}
