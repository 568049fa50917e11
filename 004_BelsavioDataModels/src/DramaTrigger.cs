/*
 * Serves as the abstract base for drama triggers, registered with TypeRepository as a merged base
 * type whose subtype list follows the discriminator enum order. New(disc) builds the concrete
 * subtype for a discriminator, and the base holds the shared Conditions array. SetRepository
 * stores the MasterRepository and passes it on to every condition. Equals first matches
 * discriminators and then hands off to the subtype's own comparison.
 */
using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using WelneLio.Inventories;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Belsavio.DataModels
{
	public abstract class DramaTrigger : IRecordAccessor, IDependent<MasterRepository>, IEquatable<DramaTrigger>
	{
		protected MasterRepository _masters;

		/// <summary>
		/// The base returns the enum's default value; each concrete trigger overrides this with its
		/// own kind.
		/// </summary>
		public virtual DramaTriggerType Discriminator => default(DramaTriggerType);

		// field index: 0
		public DramaTriggerCondition[] Conditions { get; set; }


		public DramaTrigger() {}

		public DramaTrigger(IEnumerable<DramaTriggerCondition> conditions)
		{
			// A null conditions sequence leaves Conditions null; otherwise each condition is
			// cloned into a new array.
			if (conditions != null)
				Conditions = conditions.Select((a) => a.DeepClone()).ToArray();
		}

		public DramaTrigger(DramaTrigger x) : this(x.Conditions) {}

		static DramaTrigger()
		{
			TypeRepository.Register(typeof(DramaTrigger), new MergedBaseTypeInfo(
				typeof(DramaTrigger),
				new RecordFieldInfo[]
				{
		            new RecordFieldInfo(typeof(DramaTriggerCondition[]), "conditions",  0),
				},
				2057346110, // id of Belsavio.DataModels.DramaTrigger
				new Type[] // system ids in discriminator enum order
				{
					typeof(DramaTriggerInstantly),
					typeof(DramaTriggerInScene),
					typeof(DramaTriggerDialogOpened),
					typeof(DramaTriggerJobStarted),
					typeof(DramaTriggerJobFinished),
					typeof(DramaTriggerOnTapHelp),
				})
			);
		}

		public static DramaTrigger New(DramaTriggerType disc)
		{
			switch (disc)
			{
				case DramaTriggerType.Instantly: return new DramaTriggerInstantly();
				case DramaTriggerType.InScene: return new DramaTriggerInScene();
				case DramaTriggerType.DialogOpened: return new DramaTriggerDialogOpened();
				case DramaTriggerType.JobStarted: return new DramaTriggerJobStarted();
				case DramaTriggerType.JobFinished: return new DramaTriggerJobFinished();
				case DramaTriggerType.OnTapHelp: return new DramaTriggerOnTapHelp();
				// An unrecognized discriminator falls back to DramaTriggerInstantly instead of
				// throwing.
				default: return new DramaTriggerInstantly();
			}
		}

		/// <summary>
		/// Returns null because the abstract base cannot be created; concrete instances come from
		/// New(disc).
		/// </summary>
		static DramaTrigger New() => null;

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Conditions;
			}
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Conditions = (DramaTriggerCondition[])value; break;
			}
		}

		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;
			// Conditions are given the repository only when the array exists.
			if (Conditions != null)
				Conditions.SetRepository(repository);
		}

		public bool Equals(DramaTrigger other)
		{
			// A null other or a different trigger kind is never equal.
			if ((object)other == null || (Discriminator != other.Discriminator))
				return false;
			switch (Discriminator)
			{
			    // Instantly triggers compare equal without looking at Conditions, so two of them
			    // with different conditions still return true.
			    case DramaTriggerType.Instantly:
			        return true;
			    case DramaTriggerType.InScene:
			        return ((DramaTriggerInScene)this).Equals((DramaTriggerInScene)other);
			    case DramaTriggerType.DialogOpened:
			        return ((DramaTriggerDialogOpened)this).Equals((DramaTriggerDialogOpened)other);
			    case DramaTriggerType.JobStarted:
			        return ((DramaTriggerJobStarted)this).Equals((DramaTriggerJobStarted)other);
			    case DramaTriggerType.JobFinished:
			        return ((DramaTriggerJobFinished)this).Equals((DramaTriggerJobFinished)other);
			    case DramaTriggerType.OnTapHelp:
			        // Discriminators already matched above, so this case always yields true.
			        return other.Discriminator == DramaTriggerType.OnTapHelp;
			}
			// Reached only for a discriminator not named in the switch, such as the base default.
			return false;
		}
	}
}
