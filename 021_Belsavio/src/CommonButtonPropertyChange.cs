/*
 * Binds a string data context to CommonButton: a non-null source must be a string, which is stored
 * through the base SetData and then applied as the label. The property-change overrides only defer
 * to the base.
 */
using System.ComponentModel;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio
{
	partial class CommonButton
	{
		public string ViewModel
		{
			get
			{
				return (string)DataContext;
			}
		}

		protected override void SetData(object source)
		{
			// this == null is true for a destroyed Unity object, so a destroyed button ignores
			// data. A null source returns early without changing the context.
			if (source == null || this == null)
			{
				return;
			}
			var data = source as string;
			if (data == null)
			{
				// A non-string source throws instead of being ignored.
				throw new System.InvalidCastException(source.GetType() + " can't cast System.String");
			}
			base.SetData(source);

			SetData(data);
		}

		private void SetData(string data)
		{
			OnDataInitialized(data);
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var viewModel = DataContext as string;
			if (viewModel == null)
			{
				return;
			}

		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var viewModel = DataContext as string;
			if (viewModel == null)
			{
				return;
			}
		}
	}
}
