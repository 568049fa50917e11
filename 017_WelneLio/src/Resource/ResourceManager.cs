/*
 * A provider group with a settable Name; all loading and disposal behaviour comes from
 * ResourceProviderGroup.
 */
using GeneratedCommon;

namespace WelneLio.Resource
{
	/// <summary>
	/// リソースの読み込み処理を統括する
	/// </summary>
	public class ResourceManager : ResourceProviderGroup
	{
		/// <summary>
		/// 名前を取得、設定します。
		/// </summary>
		public string Name { get; set; }

		public ResourceManager()
			: this(null)
		{ }

		public ResourceManager(string name)
		{
			this.Name = name;
		}

	}
}
