/*
 * Records how the hero level-up dialog closed. Only the key "Valiant" builds a skill-tree group
 * model, so HasTransition is true only for that key; any other key, including null, leaves
 * GroupModel null.
 */
using Belsavio.Models;
using Belsavio.Pages.Valiant;

namespace Belsavio.Pages
{
	public class ValiantLevelupConfirmDialogResult
	{
		public string Key { get; private set; }

		public object GroupModel { get; private set;}

		public bool HasTransition
		{
			get
			{
				return GroupModel != null;
			}
		}

		public ValiantLevelupConfirmDialogResult(GameModel game, string key)
		{
			Key = key;

			switch (key)
			{
			case "Valiant":
				GroupModel = new ValiantGroupModel(game, ValiantGroupSetting.ToSkillTree());
				break;

			default:
				break;
			}
		}
	}
}
