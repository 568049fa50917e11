using GeneratedCommon;

namespace Belsavio.DataModels
{
	/// <summary>
	/// ヴァリアントテンプレートの強化名称と強化レベル、フレンドシップポイントレベルコアアビリティ(String)のリスト。
	/// </summary>
	public struct ValiantTemplateAbilityDisplay
	{
		/// <summary>
		/// ヴァリアントテンプレートの強化名称。
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// ヴァリアントテンプレートの強化レベル。
		/// </summary>
		public int Level { get; private set; }

		/// <summary>
		/// アンロック済みのフレンドシップポイントレベルコアアビリティ(String)のリスト。
		/// </summary>
		public AbilityDisplay[] Abilities { get; private set; }

		/// <summary>
		/// ヴァリアントテンプレートの強化名称と強化レベル、アンロック済みのフレンドシップポイントレベルコアアビリティ(String)のリストを保持します。
		/// </summary>
		/// <param name="name">ヴァリアントテンプレートの強化名称。</param>
		/// <param name="level">ヴァリアントテンプレートの強化レベル。</param>
		/// <param name="abilities">アンロック済みのフレンドシップポイントレベルコアアビリティ(String)のリスト。</param>
		public ValiantTemplateAbilityDisplay(string name, int level, AbilityDisplay[] abilities)
		{
			Name = name;
			Level = level;
			Abilities = abilities;
		}
	}
}
