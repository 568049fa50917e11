/*
 * Holds thumbnail rewards for a resource test page, chosen by the group model's ThumbnailType. It
 * also offers a helper that reads sprite ids from thumbnail textures under Resources. Only the
 * UserIcon case fills Thumbnails, from UserIconAtlasImageIds, which the constructor first sets to
 * an empty array. Every other type leaves Thumbnails null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WelneLio.ComponentModel;
using Belsavio.DataModels;
using UnityEngine;

namespace Belsavio.Pages.TestResources
{
	public class TestResourcesThumbnailPageModel
	{
		public TestResourcesThumbnailPageModel(TestResourcesGroupModel groupModel)
		{
			UserIconAtlasImageIds = new int[] { };
			GroupModel = groupModel;
			switch (GroupModel.ThumbnailType) {
			case RewardPlanType.Invalid:
				break;
			case RewardPlanType.ItemBox:
				break;
			case RewardPlanType.Money:
				break;
			case RewardPlanType.Item:
				break;
			case RewardPlanType.Equip:
				break;
			case RewardPlanType.Sombra:
				break;
			case RewardPlanType.Summon:
				break;
			case RewardPlanType.Character:
				break;
			case RewardPlanType.UserIcon:
				// Each id becomes one user-icon reward whose Icon takes the id for its first two
				// arguments and the id's text form for the third.
				Thumbnails = UserIconAtlasImageIds
					.Select (x => new RewardPlanUserIcon (1, new Icon(x, x, x.ToString (), null)))
					.ToArray ();
				break;
			case RewardPlanType.Special:
				break;
			case RewardPlanType.NpcIcon:
				break;
			default:
				break;
			}
		}

		// properties

		private TestResourcesGroupModel GroupModel { get; set; }

		public RewardPlan[] Thumbnails { get; private set; }

		internal int[] UserIconAtlasImageIds { get; private set; }

	    /// <summary>
	    /// Lazy: nothing loads until enumeration. It then loads textures under Resources/Thumbnail
	    /// whose name contains atlasName; the match is case-sensitive, and an empty name matches
	    /// all. Each sprite in them yields its name parsed as an int, so a non-numeric sprite name
	    /// throws FormatException.
	    /// </summary>
	    public static IEnumerable<int> GetImageIds(string atlasName)
	    {
	        var textures = Resources.LoadAll<Texture>("Thumbnail")
                .Where(x => x.name.Contains(atlasName));
            foreach (var t in textures) {
                var sprites = Resources.LoadAll<Sprite>("Thumbnail/" + t.name);
                foreach (var s in sprites) {
                    yield return int.Parse(s.name);
                }
            }
	    }
	}
}
