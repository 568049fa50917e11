/*
 * A drama trigger record keyed by a single story id, alongside the conditions inherited from
 * DramaTrigger. Its static constructor registers two fields with TypeRepository, conditions at
 * index 0 and story_id at index 1. The index-based accessors below must keep to that numbering.
 */
using System;

using GeneratedCommon;
using GeneratedCommon.Dependency;
using GeneratedCommon.Reflection;
using GeneratedCommon.Serialization;

namespace Belsavio.DataModels
{
	public class DramaTriggerValiantFriendshipPointStoryShowing : DramaTrigger, IEquatable<DramaTriggerValiantFriendshipPointStoryShowing>, IRecordAccessor, IRecordNumberAccessor, IDependent<MasterRepository>
	{
		/// <summary>
		/// Only StoryId is compared; Conditions plays no part in equality.
		/// </summary>
		public bool Equals(DramaTriggerValiantFriendshipPointStoryShowing other)
			=> StoryId == other.StoryId;

		public override DramaTriggerType Discriminator => DramaTriggerType.ValiantFriendshipPointStoryShowing;

		public int StoryId { get; set; }

		public DramaTriggerValiantFriendshipPointStoryShowing() { }

		public DramaTriggerValiantFriendshipPointStoryShowing(DramaTriggerCondition[] conditions, int storyId)
		{
			Conditions = conditions;
			StoryId = storyId;
		}

		#region Reflection

		static DramaTriggerValiantFriendshipPointStoryShowing()
		{
			TypeRepository.Register(
				typeof(DramaTriggerValiantFriendshipPointStoryShowing),
				new MergedChildTypeInfo(
					typeof(DramaTriggerValiantFriendshipPointStoryShowing),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(DramaTriggerCondition[]), "conditions", 0, false),
						new RecordFieldInfo(typeof(int), "story_id", 1, true)
					},
					-2096984990,
					() => new DramaTriggerValiantFriendshipPointStoryShowing(),
					7
				)
			);
		}

		/// <summary>
		/// Index 0 gives the conditions and 1 the story id; any other index yields null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				default: return null;
				case 0: return Conditions;
				case 1: return StoryId;
			}
		}

		/// <summary>
		/// Only StoryId is numeric, so index 0 and unknown indices give default(Number).
		/// </summary>
		Number IRecordNumberAccessor.GetNumber(int index)
		{
			switch (index)
			{
				default: return default(Number);
				case 1: return (Number)StoryId;
			}
		}

		/// <summary>
		/// Indices other than 0 and 1 are ignored; a value of the wrong type throws
		/// InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Conditions = (DramaTriggerCondition[])value; break;
				case 1: StoryId = (int)value; break;
			}
		}

		void IRecordNumberAccessor.SetNumber(int index, Number value)
		{
			switch (index)
			{
				case 1: StoryId = (int)value; break;
			}
		}

		/// <summary>
		/// Keeps the repository in the inherited _masters field and hands it to the conditions,
		/// skipping them when the array is null.
		/// </summary>
		void IDependent<MasterRepository>.SetRepository(MasterRepository repository)
		{
			_masters = repository;

			if (Conditions != null)
				Conditions.SetRepository(repository);
		}
		#endregion
	}
}
