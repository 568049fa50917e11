/*
 * Carries rotation banners, announcement outlines and an announcement-info sync difference for the
 * GeneratedCommon record layer. The static constructor registers the fields at indices 0 to 2, and
 * Get and Set use the same indices, so the registration and both switches must change together.
 * Items exposes the sync difference to ISyncDifferenceResponse consumers.
 */
using GeneratedCommon.Reflection;
using GeneratedCommon.Repository;
using System.Collections.Generic;
using System.Linq;

namespace Belsavio.DataModels
{
	public class GetAnnouncementOutlinesResponse : IRecordAccessor, ISyncDifferenceResponse
	{
		public RotationBanner[] Banners { get; set; }
		public AnnouncementOutline[] Outlines { get; set; }
		public SyncDifference<AnnouncementInfo> AnnouncementInfo { get; set; }

		public GetAnnouncementOutlinesResponse()
		{
		}

		/// <summary>
		/// Each non-null argument goes through DeepClone, and sequences become new arrays. An empty
		/// sequence gives an empty array, and a null argument leaves its property null.
		/// </summary>
		public GetAnnouncementOutlinesResponse(IEnumerable<RotationBanner> banners, IEnumerable<AnnouncementOutline> outlines, SyncDifference<AnnouncementInfo> announcementInfo)
		{
			if (banners != null)
				Banners = banners.Select(a => a.DeepClone()).ToArray();
			if (outlines != null)
				Outlines = outlines.Select(a => a.DeepClone()).ToArray();
			if (announcementInfo != null)
				AnnouncementInfo = announcementInfo.DeepClone();
		}

		/// <summary>
		/// A null x throws NullReferenceException when its properties are read.
		/// </summary>
		public GetAnnouncementOutlinesResponse(GetAnnouncementOutlinesResponse x)
			: this(x.Banners, x.Outlines, x.AnnouncementInfo)
		{
		}

		static GetAnnouncementOutlinesResponse()
		{
			TypeRepository.Register(
				typeof(GetAnnouncementOutlinesResponse),
				new ComplexTypeInfo(
					typeof(GetAnnouncementOutlinesResponse),
					new RecordFieldInfo[]
					{
						new RecordFieldInfo(typeof(RotationBanner[]), "banners", 0),
						new RecordFieldInfo(typeof(AnnouncementOutline[]), "outlines", 1),
						new RecordFieldInfo(typeof(SyncDifference<AnnouncementInfo>), "announcement_info", 2),
					},
					1339457630,
					New));        
		}

		static GetAnnouncementOutlinesResponse New()
		{
			return new GetAnnouncementOutlinesResponse();
		}

		/// <summary>
		/// Any index outside 0 to 2 returns null.
		/// </summary>
		object IRecordAccessor.Get(int index)
		{
			switch (index)
			{
				case 0: return Banners;
				case 1: return Outlines;
				case 2: return AnnouncementInfo;
			}
			return null;
		}

		/// <summary>
		/// Unknown indices are ignored, and a value of the wrong type throws InvalidCastException.
		/// </summary>
		void IRecordAccessor.Set(int index, object value)
		{
			switch (index)
			{
				case 0: Banners = (RotationBanner[])value; break;
				case 1: Outlines = (AnnouncementOutline[])value; break;
				case 2: AnnouncementInfo = (SyncDifference<AnnouncementInfo>)value; break;
			}
		}

		/// <summary>
		/// Yields one item named "AnnouncementInfo", or nothing when that property is null.
		/// </summary>
		IEnumerable<SyncDifferenceItem> ISyncDifferenceResponse.Items
		{
			get
			{
				if (AnnouncementInfo != null)
					yield return new SyncDifferenceItem("AnnouncementInfo", AnnouncementInfo);
				yield break;
			}
		}
	}
}
