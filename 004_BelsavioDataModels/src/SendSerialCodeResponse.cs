/*
 * Returns the badge changes caused by a serial code as one SyncDifference<Badge>. It is registered
 * with TypeRepository for index-based access. Unlike the other responses, it takes no
 * repositories. Items exposes Badges as one named difference.
 */
using System.Collections.Generic;
using GeneratedCommon;
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;

namespace Belsavio.DataModels
{
	public class SendSerialCodeResponse
		: IRecordAccessor
		
		, ISyncDifferenceResponse
	{
		static SendSerialCodeResponse()
		{
			// The single registered field, "badges", at index 0, is the one Get and Set handle.
			TypeRepository.Register(typeof(SendSerialCodeResponse), new ComplexTypeInfo(typeof(SendSerialCodeResponse), new[]
			{
				new RecordFieldInfo(typeof(SyncDifference<Badge>), "badges", 0),
			}, -849579749, New, null));
		}

		private static SendSerialCodeResponse New()
		{
			return new SendSerialCodeResponse();
		}

		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0:
					return Badges;
			}
			
			return null;
		}

		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0:
					Badges = (SyncDifference<Badge>)value;
					break;
			}
		}

		/// <summary>
		/// Although it is declared below the accessors, this auto-property is the storage that Get
		/// and Set use for index 0.
		/// </summary>
		public SyncDifference<Badge> Badges     { get; set; }

		public SendSerialCodeResponse()
		{
		}

		public SendSerialCodeResponse(SyncDifference<Badge> badges)
		{
			// A null argument leaves Badges null. Otherwise the stored value is a clone.
			if (badges != null) Badges = badges.DeepClone();
		}
		
		public SendSerialCodeResponse(SendSerialCodeResponse x)
			: this(x.Badges)
		{
		}
		
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				// Yields nothing when Badges is null. Otherwise it yields exactly one item named
				// "Badges".
				if (Badges != null) yield return new SyncDifferenceItem("Badges", Badges);
			}
		}

	}
}
