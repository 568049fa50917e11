/*
 * State ids for MaterialNavigator; 101 is the one registered by InitializeAdditional.
 */
namespace Belsavio.Pages.Material
{
	internal class MaterialVisualState
	{
		/// <summary>終了</summary>
		public const int Close = 0;
		/// <summary>在庫画面</summary>
		public const int MaterialInventory = 1;
		/// <summary>詳細画面</summary>
		public const int MaterialDetail = 2;
		/// <summary>在庫画面からの遷移</summary>
		public const int MaterialDetailFromInventory = 101;
	}
}
