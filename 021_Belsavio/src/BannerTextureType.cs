/*
 * Lists the kinds of banner texture the client tells apart, as plain enum values numbered from
 * zero.
 */
using UnityEngine;
using GeneratedCommon.RtsClient;
using Belsavio.DataModels;
using Belsavio.ResourceModel;

namespace Belsavio
{
	public enum	BannerTextureType
	{
		Small,
		Large,
		Report,
		Announcement,
		ChargeCoinShop,
		RankingEventIcon,
		DocumentItem,
		EquipmentSeries,
	}
}
