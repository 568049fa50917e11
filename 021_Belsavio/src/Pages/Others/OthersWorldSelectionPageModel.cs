/*
 * Backs a world-selection page for travel to and from the colosseum. Most properties are
 * read-through views of repositories and models on the group model, so every check sees current
 * state. The two validators run fixed sequences of checks and return the first failing reason, or
 * Success when none fails. GetWorlds fetches the world list and wraps each world together with the
 * shared ColosseumInfo holder. ReturnFromColosseumAsync passes the return trip to the teleport
 * model.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;

namespace Belsavio.Pages.Others
{
    public class OthersWorldSelectionPageModel : BindableBase
    {
        public OthersWorldSelectionPageModel(OthersGroupModel groupModel)
        {
            GroupModel = groupModel;
        }

        private OthersGroupModel GroupModel { get; set; }

        private OthersWorldSelectionContentModel[] _contentModels;
        public OthersWorldSelectionContentModel[] ContentModels
        {
            get { return _contentModels; }
            private set { SetProperty(ref _contentModels, value, "ContentModels"); }
        }

        private FieldModel Field
        {
            get { return GroupModel.Field; }
        }

        private ColosseumTeleportModel ColosseumTeleport
        {
            get { return GroupModel.ColosseumTeleportModel; }
        }

        private INotifyItemChangedItem<ColosseumInfo> ColosseumInfo
        {
            get { return GroupModel.ColosseumInfo; }
        }

        private BuildingRepository BuildingRepository
        {
            get { return GroupModel.BuildingRepository; }
        }

        private UserRepository UserRepository
        {
            get { return GroupModel.UserRepository; }
        }

        private JobRepository JobRepository
        {
            get { return GroupModel.JobRepository; }
        }

        internal EventRepository EventRepository
        {
            get { return GroupModel.EventRepository; }
        }

        private ValiantHero Hero
        {
            // The `as` cast gives null when there is no hero or the hero is another type. Both
            // validators then skip the captured-hero check.
            get { return Field.Hero.Item as ValiantHero; }
        }

        public int StrongholdGrade
        {
            // The stronghold's grade is read fresh on each call rather than stored.
            get { return BuildingRepository.Stronghold.Grade; }
        }

        public World PresentWorld
        {
            get { return GroupModel.PresentWorld; }
        }

        /// <summary>
        /// テレポートを実行できるかどうか検証する。保持する世界から見た結果を返す。
        /// </summary>
        public ValidateResult ValidateTeleportForColosseum(World world)
        {
            // The order of checks decides the reported reason. A world that is not accepting
            // entries reports CannotEntry even if other checks would also fail.
            if (world.GetEntryState() != World.EntryState.Accepting)
            {
                return ValidateResult.CannotEntry;
            }

            // Teleporting toward the colosseum needs the present world to be the home world.
            if (!PresentWorld.IsHome)
            {
                return ValidateResult.StayingAnyWorld;
            }
            // A null filter means no restriction on the present world.
            if (world.WorldFilterForTeleport != null && !world.WorldFilterForTeleport.Validate(PresentWorld))
            {
                return ValidateResult.WorldFilterInvalidated;
            }
            // A null bound skips its grade check. Example: with minimum 12, maximum 20 and grade
            // 10, the result is LacksStrongholdGrade; with grade 25 it is OverStrongholdGrade.
            if (world.MinimumStrongholdGradeForTeleport != null && StrongholdGrade < world.MinimumStrongholdGradeForTeleport)
            {
                return ValidateResult.LacksStrongholdGrade;
            }
            if (world.MaximumStrongholdGradeForTeleport != null && StrongholdGrade > world.MaximumStrongholdGradeForTeleport)
            {
                return ValidateResult.OverStrongholdGrade;
            }
            if (Hero != null && Hero.StatusType == HeroStatusType.Captured)
            {
                return ValidateResult.CapturedHero;
            }
            // Any operation in progress blocks the teleport before the central visit and title
            // checks are reached.
            if (JobRepository.HasPlayersOperation)
            {
                return ValidateResult.SomethingInMarching;
            }
            if (UserRepository.IsInCentral())
            {
                return ValidateResult.VisitingCentral;
            }

            // 称号を装備しているか
            var user = UserRepository.User.Item;
            // A non-null title ID counts as an equipped title, whatever its value.
            if (user.EffectiveTitleMasterId != null)
            {
                return ValidateResult.HasEffectiveTitle;
            }

            // 捕虜を保持しているか
            if (JobRepository.HasCapturingJob)
            {
                return ValidateResult.HasPrisoner;
            }

            // 何かしらのランキングイベントで進行中か
            if (EventRepository.RankingEventOutlines.Items.Any(x => x.Record.HasProgress))
            {
                return ValidateResult.HasProgressOfSomethingRankingEvent;
            }
            // Success is reached only when every check above passes. An empty ranking-event list
            // counts as having no progress.
            return ValidateResult.Success;
        }

        /// <summary>
        /// テレポートを実行できるかどうか検証する。保持する世界から見た結果を返す。
        /// </summary>
        public ValidateResult ValidateTeleportFromColosseum(World world)
        {
            // The return direction skips the entry-state, home-world, filter and grade checks and
            // starts with the light-mode holder. Its remaining checks run in the same order as in
            // ValidateTeleportForColosseum.
            if (EventRepository.GetWarEventLightModeHolder().Item != null)
            {
                return ValidateResult.InLightMode;
            }
            if (Hero != null && Hero.StatusType == HeroStatusType.Captured)
            {
                return ValidateResult.CapturedHero;
            }
            if (JobRepository.HasPlayersOperation)
            {
                return ValidateResult.SomethingInMarching;
            }
            if (UserRepository.IsInCentral())
            {
                return ValidateResult.VisitingCentral;
            }

            // 称号を装備しているか
            var user = UserRepository.User.Item;
            if (user.EffectiveTitleMasterId != null)
            {
                return ValidateResult.HasEffectiveTitle;
            }

            // 捕虜を保持しているか
            if (JobRepository.HasCapturingJob)
            {
                return ValidateResult.HasPrisoner;
            }

            // 何かしらのランキングイベントで進行中か
            if (EventRepository.RankingEventOutlines.Items.Any(x => x.Record.HasProgress))
            {
                return ValidateResult.HasProgressOfSomethingRankingEvent;
            }
            return ValidateResult.Success;
        }

        /// <summary>
        /// ワールドの一覧を取得する。
        /// </summary>
        /// <returns>非同期</returns>
        public Task GetWorlds(CancellationToken ct)
        {
            // The array is replaced only in the success callback. Each content model is given the
            // same ColosseumInfo holder.
            return Field.GetWorldAsync(ct).OnSuccess(worlds =>
            {
                _contentModels = worlds.Select(x => new OthersWorldSelectionContentModel(x, ColosseumInfo)).ToArray();
            });
        }

        public Task<bool> ReturnFromColosseumAsync(CancellationToken ct)
        {
            // The bool result comes straight from the teleport model.
            return ColosseumTeleport.ReturnFromColosseumAsync(ct);
        }

        /// <summary>
        /// Success is the first member, so a default or zero ValidateResult reads as Success.
        /// </summary>
        public enum ValidateResult
        {
            /// <summary>
            /// OK
            /// </summary>
            Success,
            /// <summary>
            /// どこかのワールドに滞在しているのでテレポートできない
            /// </summary>
            StayingAnyWorld,

            /// <summary>
            /// WorldFilterによるフィルタリングでバリデーションに失敗した
            /// </summary>
            WorldFilterInvalidated,

            /// <summary>
            /// 必要な本拠地LVを持っていない
            /// </summary>
            LacksStrongholdGrade,
            /// <summary>
            /// 必要な本拠地LVを超過している
            /// </summary>
            OverStrongholdGrade,
            /// <summary>
            /// 囚われの英雄の状態にある
            /// </summary>
            CapturedHero,
            /// <summary>
            /// 何か自軍に有利な行動中（出征や視察など）
            /// </summary>
            SomethingInMarching,
            /// <summary>
            /// 異ワールドの中央で何かしらを訪問中
            /// </summary>
            VisitingCentral,
            /// <summary>
            /// ┤異ワールド参戦├に参加している
            /// </summary>
            InLightMode,
            /// <summary>
            /// 入城不可
            /// </summary>
            CannotEntry,
            /// <summary>
            /// 称号を装備している状態
            /// </summary>
            HasEffectiveTitle,
            /// <summary>
            /// 捕虜を保持している状態
            /// </summary>
            HasPrisoner,
            /// <summary>
            /// なんか進行中のランキングイベントがある状態
            /// </summary>
            HasProgressOfSomethingRankingEvent
        }
    }
}
