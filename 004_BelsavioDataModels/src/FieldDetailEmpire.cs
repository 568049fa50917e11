/*
 * Holds the field-map record for a user's empire cell: position, image, grade, visible jobs,
 * owner, power and status flags. Scouting reads it through IFieldScoutable, with costs scaled by
 * Grade, and only users with the Other relationship are valid targets. Job displays read the
 * barrier and victory flags through IFieldJob. A field server can recompute those flags from
 * VisibleJobs with UpdateViewFlagsForFieldServer, or clear the barrier flag directly. The injected
 * repositories are forwarded to the jobs and the owner, and costs and GradeImageId need the
 * MasterRepository.
 */
using System;
using WelneLio.Utils;
using System.Collections.Generic;
using System.Linq;
using GeneratedCommon.Dependency;

// ReSharper disable once CheckNamespace
namespace Belsavio.DataModels
{
    public class FieldDetailEmpire : FieldDetail, IFieldJob, IFieldScoutable, GeneratedCommon.Reflection.IRecordAccessor, GeneratedCommon.IDependent<MasterRepository>, GeneratedCommon.IDependent<SyncRepository>
    {
		/// <summary>
		/// Cache for GradeImageId. It is null until the first read.
		/// </summary>
		private int? _gradeImageId;
		
		ParameterIndexedValue IFieldScoutable.ScoutCost => _masters.Operation.GetScoutCost(Grade);
		ParameterIndexedValue IFieldScoutable.RallyAttackCost => _masters.Operation.GetRallyAttackCost(Grade);

		PositionIndex IFieldScoutable.Position => Position;

		/// <summary>
		/// Only the Other relationship passes. Every other value, including Self and Allied, gives
		/// SelfOrAllied.
		/// </summary>
		FieldDetailScoutProperTargetValidation IFieldScoutable.Validate() => Relationship == UserRelationship.Other ?
			FieldDetailScoutProperTargetValidation.None : FieldDetailScoutProperTargetValidation.SelfOrAllied;

        public override int? DisplayGrade => Grade;

        public override string DisplayName => User.Name;
		
		/// <summary>
		/// The first read resolves the building master by StrongholdMasterId, then the grade master
		/// for Grade, and caches its ImageId. A later change to Grade does not refresh the cached
		/// value.
		/// </summary>
		public int GradeImageId => _gradeImageId ?? (_gradeImageId =
			_masters.GetBuilding(_masters.StrongholdMasterId).GetGradeMaster(Grade).ImageId).Value;
		
		/// <summary>
		/// This field is not among the registered record fields, so Get, Set and the TypeRepository
		/// entry do not cover it.
		/// </summary>
		public DateTimeOffset BarrierExpireDateForFieldServer;
		
		public void UpdateViewFlagsForFieldServer(DateTime now)
		{
			// IsBarriered becomes null when VisibleJobs is null. Otherwise it is true if any
			// JobBoost is enabled at now, so a list with no boost jobs gives false.
			IsBarriered = VisibleJobs?.OfType<JobBoost>().Any(job => IsEnabledJob(job, now));
			
			// Uses the IsVictory of the first enabled JobPostwar. The result is null when
			// VisibleJobs is null or no postwar job is enabled.
			IsVictory = VisibleJobs?.OfType<JobPostwar>().FirstOrDefault(x => IsEnabledJob(x, now))?.IsVictory;
		}

		public void DisableBarrieredFlagForFieldServer() => IsBarriered = false;

		/// <summary>
		/// A job counts as enabled when it never expires or when it finishes strictly after now. A
		/// job finishing exactly at now is not enabled. The DateTime-to-DateTimeOffset conversion
		/// uses offset zero for UTC kinds and the local offset otherwise.
		/// </summary>
		private static bool IsEnabledJob(Job job, DateTime now) => job.FinishDate == ExpirationExtensions.Eternal ||
            (job.FinishDate - (DateTimeOffset)now) > TimeSpan.Zero;

        /// <summary>
        /// IFieldJob reads a null barrier flag as false, passes IsVictory through unchanged, and
        /// always reports a null JobCollection.
        /// </summary>
        bool IFieldJob.IsBarriered => IsBarriered ?? false;
		bool? IFieldJob.IsVictory => IsVictory;
		JobCollection IFieldJob.JobCollection => null;

        public override FieldDetailType Discriminator => FieldDetailType.Empire;

        public int ImageId { get; set; }

        public int Grade { get; set; }

        public Job[] VisibleJobs { get; set; }

        public UserOutline Owner { get; set; }

        public long Power { get; set; }

        public bool HasCapturedHero { get; set; }

        public bool? IsAbsent { get; set; }

        internal bool? IsBarriered { get; set; }

        internal bool? IsVictory { get; set; }

        public FieldDetailEmpire()
        {
        }
        
        public FieldDetailEmpire(PositionIndex position, int imageId, int grade, IEnumerable<Job> visibleJobs, UserOutline owner, long power, bool hasCapturedHero, bool? isAbsent, bool? isBarriered, bool? isVictory)
        {
            Position = position;
            ImageId = imageId;
            Grade = grade;
            // Each job is deep-cloned into a new array, and the owner is deep-cloned too. A null
            // sequence leaves VisibleJobs null, while an empty one gives an empty array.
            if (visibleJobs != null) VisibleJobs = visibleJobs.Select(a => a.DeepClone<Job>()).ToArray();
            if (owner != null) Owner = owner.DeepClone<UserOutline>();
            Power = power;
            HasCapturedHero = hasCapturedHero;
            IsAbsent = isAbsent;
            IsBarriered = isBarriered;
            IsVictory = isVictory;
        }
        
        /// <summary>
        /// Copying goes through the deep-cloning constructor, so the copy shares no jobs or owner
        /// with x but gets no repositories.
        /// </summary>
        public FieldDetailEmpire(FieldDetailEmpire x) :
            this(x.Position, x.ImageId, x.Grade, x.VisibleJobs, x.Owner, x.Power, x.HasCapturedHero, x.IsAbsent, x.IsBarriered, x.IsVictory)
        {
        }
        
        private static FieldDetailEmpire New()
            => new FieldDetailEmpire();

        static FieldDetailEmpire()
        {
            // Registers ten record fields at indexes 0 to 9, in the same order as the Get and Set
            // cases. That includes the internal barrier and victory flags at 8 and 9.
            GeneratedCommon.Reflection.TypeRepository.Register(typeof(FieldDetailEmpire), new GeneratedCommon.Reflection.MergedChildTypeInfo(typeof(FieldDetailEmpire), new GeneratedCommon.Reflection.RecordFieldInfo[]{ new GeneratedCommon.Reflection.RecordFieldInfo(typeof(PositionIndex), "position", 0),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "image_id", 1),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(int), "grade", 2),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(Job[]), "visible_jobs", 3),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(UserOutline), "owner", 4),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(long), "power", 5),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool), "has_captured_hero", 6),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "is_absent", 7),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "is_barriered", 8),new GeneratedCommon.Reflection.RecordFieldInfo(typeof(bool?), "is_victory", 9) }, 227725365, New, (int?)1, null));
        }

        object GeneratedCommon.Reflection.IRecordAccessor.Get(int index)
        {
            switch (index)
            {
                case 0: return Position;
                case 1: return ImageId;
                case 2: return Grade;
                case 3: return VisibleJobs;
                case 4: return Owner;
                case 5: return Power;
                case 6: return HasCapturedHero;
                case 7: return IsAbsent;
                case 8: return IsBarriered;
                case 9: return IsVictory;
                default: return null;
            }
        }

        void GeneratedCommon.Reflection.IRecordAccessor.Set(int index, object value)
        {
            switch (index)
            {
                case 0: Position = (PositionIndex)value; break;
                case 1: ImageId = (int)value; break;
                case 2: Grade = (int)value; break;
                case 3: VisibleJobs = (Job[])value; break;
                case 4: Owner = (UserOutline)value; break;
                case 5: Power = (long)value; break;
                case 6: HasCapturedHero = (bool)value; break;
                case 7: IsAbsent = (bool?)value; break;
                case 8: IsBarriered = (bool?)value; break;
                case 9: IsVictory = (bool?)value; break;
            }
        }

        void GeneratedCommon.IDependent<MasterRepository>.SetRepository(MasterRepository repository)
        {
            _masters = repository;
            // The repository reaches each job and the owner only if they are set at the time of
            // the call. Values assigned later through Set miss it.
            if (VisibleJobs != null) VisibleJobs.SetRepository<Job, MasterRepository>(repository);
            if (Owner != null) Owner.SetRepository<MasterRepository>(repository);
        }

        void GeneratedCommon.IDependent<SyncRepository>.SetRepository(SyncRepository repository)
        {
            _inventories = repository;
            if (VisibleJobs != null) VisibleJobs.SetRepository<Job, SyncRepository>(repository);
            if (Owner != null) Owner.SetRepository<SyncRepository>(repository);
        }
    }
}
