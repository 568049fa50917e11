/*
 * Builds the list of effective titles and their holders for the home world. LoadAsync asks
 * ProfileModel for the holders and pairs them with the ordered title masters through
 * ToEffectiveTitleContentModel. It stores the result in Contents. The remaining ModelValues and
 * Result carry the user name, the town counts and how the dialog closed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using GeneratedCommon.Data;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models.Children;
using Belsavio.Pages.CrystalCastle;

namespace Belsavio.Pages.Profile
{
	/// <summary>
	/// 有効称号一覧を表示するモデル。
	/// </summary>
	public class ProfileEffectiveTitleAssignmentDialogModel : BindableBase
	{
		/// <summary>
		/// Null until LoadAsync has succeeded once.
		/// </summary>
		public CrystalCastleEffectiveTitleContentModel[] Contents { get; private set; }

		MasterRepository Masters { get; set; }
		ProfileModel ProfileModel { get; set; }

		public ProfileEffectiveTitleAssignmentDialogModel(MasterRepository masters, ProfileModel profileModel)
		{
			Masters = masters;
			ProfileModel = profileModel;
		}

		public Task LoadAsync(CancellationToken ct)
		{
			// Contents is assigned only in the success continuation, so a failed or cancelled load
			// leaves the previous value.
			return ProfileModel.GetEffectiveTitleHoldersInHomeWorldAsync(ct).OnSuccess(x =>
			{
				return Contents = ToEffectiveTitleContentModel(Masters.OrderedEffectiveTitles, x.Outlines).ToArray();
			});
		}

		/// <summary>
		/// Keeps the order of effectiveTitles, skips masters whose IsKing is true (null counts as
		/// not king), and pairs each one with the first user holding it, or with null. For example,
		/// masters K (king), B and C with one user holding C give [B with null, C with that user].
		/// The result is lazy, so users is scanned again for each master every time it is
		/// enumerated.
		/// </summary>
		public static IEnumerable<CrystalCastleEffectiveTitleContentModel> ToEffectiveTitleContentModel(IEnumerable<EffectiveTitleMaster> effectiveTitles, IEnumerable<UserOutlineForWorldSearch> users)
		{
			return effectiveTitles.Where(x => !(x.IsKing ?? false)).Select(master =>
			{
				//　プロフィールから遷移してきた場合該当する有効念願はないこともある
				var relatedHolders = users.FirstOrDefault(u => u.Outline.EffectiveTitleMasterId == master.Id && u.Outline.EffectiveTitleMasterId != null);
				return new CrystalCastleEffectiveTitleContentModel(master, relatedHolders);
			});
		}

		/// <summary>
		/// The confirmation to give a user an effective title, for the current scene's game: handed the user's name and
		/// the towns before it is shown, it is read for how it closed.
		/// </summary>
		public ProfileEffectiveTitleAssignmentDialogModel() : this(MainScene.Current.DialogModelFactory.Game.Masters, MainScene.Current.DialogModelFactory.Game.Profile)
		{
		}

		public Belsavio.Controls.ModelValue<string> UserName { get; } = new Belsavio.Controls.ModelValue<string>();

		public Belsavio.Controls.ModelValue<int> NumberOfTownsNeeded { get; } = new Belsavio.Controls.ModelValue<int>();

		public Belsavio.Controls.ModelValue<int> MyNumberOfTowns { get; } = new Belsavio.Controls.ModelValue<int>();

		/// <summary>
		/// Settable by the dialog; nothing here sets it.
		/// </summary>
		public Belsavio.Controls.DialogModel.DialogResult Result { get; set; }
	}
}
