/*
 * Describes how the profile group starts. The private constructor leaves only two ways to create
 * it: Default, which needs no icon selection, and ToUserIconSelection, which requires it. Default
 * builds a new instance on each read.
 */
namespace Belsavio.Pages.Profile
{
	/// <summary>
	/// プロフィールグループの初期表示設定です。
	/// </summary>
	public class ProfileGroupSetting
	{
		private ProfileGroupSetting()
		{
		}

		public bool RequiredUserIconSelection { get; private set; }

		public static ProfileGroupSetting ToUserIconSelection()
		{
			return new ProfileGroupSetting { RequiredUserIconSelection = true };
		}

		public static ProfileGroupSetting Default
		{
			get { return new ProfileGroupSetting(); }
		}
	}
}
