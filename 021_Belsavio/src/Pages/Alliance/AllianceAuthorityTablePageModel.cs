/*
 * Builds the alliance permission grid once, at construction: one row per authority type, each
 * holding one flag per authority master. The rows are read into an array then, so later changes to
 * the group's masters do not change this table.
 */
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.Common;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.Alliance
{
	public class AllianceAuthorityTablePageModel
	{
		private AllianceGroupModel GroupModel { get; set; }
		public AllianceAuthorityTableContentModel[] ContentModels { get; private set; }

		public AllianceAuthorityTablePageModel(AllianceGroupModel groupModel)
		{
			GroupModel = groupModel;
			ContentModels = ToAllianceAuthorityTableContentModels(GroupModel.AllianceAuthorityMasters).ToArray();
		}

		IEnumerable<AllianceAuthorityTableContentModel> ToAllianceAuthorityTableContentModels(IEnumerable<AllianceAuthorityMaster> masters)
		{
			int index = 0;
			foreach (var type in AllianceAuthorityTypeExtensions.AllianceAuthorityTypes)
			{
				// Sorting by Rank gives every row the same column order, so column n refers to the
				// same master in every row; for example, masters with ranks 3, 1 and 2 yield flags
				// in rank order 1, 2, 3.
				bool[] flags = masters.OrderBy(m => m.Rank).Select(m => AllianceAuthorityTypeExtensions.HasFlag(m.Authority, type)).ToArray();
				AllianceAuthorityTableContentModel model = new AllianceAuthorityTableContentModel(
					index++, type,
					flags);
				yield return model;
			}
		}
	}
}
