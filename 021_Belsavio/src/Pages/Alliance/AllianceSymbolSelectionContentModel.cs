/*
 * Item model for one alliance symbol. It holds an Icon and a selection flag, and SetProperty
 * raises change notification when Select changes that flag.
 */
using UniRx;
using UnityEngine;
using WelneLio.ComponentModel;
using Belsavio.DataModels;

namespace Belsavio.Pages.Alliance
{
	/// <summary>
	/// 盟章項目モデル
	/// </summary>
	public class AllianceSymbolSelectionContentModel : DisposeOnDetachingBindableBase
	{
		public AllianceSymbolSelectionContentModel(Icon icon)
		{
			Icon = icon;
		}

		public Icon Icon { get; private set; }

		bool _selected = false;
		public bool IsSelected
		{
			get { return _selected; }
			private set { SetProperty(ref _selected, value); }
		}

		/// <summary>
		/// The private setter leaves this as the only way for other code to change IsSelected.
		/// </summary>
		public void Select(bool isSelected)
		{
			IsSelected = isSelected;
		}
	}
}
