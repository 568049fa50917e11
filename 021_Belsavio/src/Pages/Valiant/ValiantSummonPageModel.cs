/*
 * Page model for the summon page that only holds the group model it was built with.
 */
using GeneratedCommon.Data;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;

namespace Belsavio.Pages.Valiant
{
	/// <summary>
	/// Valiant Summon Page Model
	/// </summary>
	public class ValiantSummonPageModel
	{
		public ValiantSummonPageModel(ValiantGroupModel groupModel)
		{
			GroupModel = groupModel;
		}

		public ValiantGroupModel GroupModel { get; set; }
	}
}
