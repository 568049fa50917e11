/*
 * Shows one material's detail. On initialize it builds the detail view model from the group model,
 * preloads the material texture, and binds the view. Picking a recipe navigates to the Smithy
 * page.
 */
namespace Belsavio.Pages.Material
{
	using System;
	using System.Collections;
	using System.Threading;
	using System.Threading.Tasks;
	using GeneratedCommon.Tasks;
	using WelneLio.UI.Controls;

	using Belsavio.ResourceModel;
	using TaskStateMachine;
	using UnityEngine;
	using UniRx;

	public class MaterialDetailPage : CustomPageBase
	{
		private MaterialGroupModel _data;
		[SerializeField] private MaterialDetailView _materialsDetailView;

		protected override void OnDataContextChanged()
		{
			_data = (MaterialGroupModel)DataContext;
		}

		protected override CommonView View
		{
			get
			{
				return _materialsDetailView;
			}
		}

		protected override IEnumerator InitializeIterator(CancellationToken ct)
		{
			// CreateMaterialDetailViewModel reads SelectedMaterialId.Value, so an id must already
			// be chosen.
			var vm = _data.CreateMaterialDetailViewModel();
			// The texture is awaited before DataContext is set, so the view binds only after its
			// image has loaded.
			yield return _materialsDetailView.PreloadMaterialTextureAsync(vm.Material.ImageId);
			_materialsDetailView.DataContext = vm;

			DataContextDisposables.Add(_materialsDetailView.ReceipeSelected.Subscribe(x => {
				// The Smithy group model comes from the GroupModelFactory in the data bag and is
				// built from the selected recipe.
				NavigateTo(new TransitionKey("Smithy", this.GetDataBagValue<GroupModelFactory>().CreateSmithy(x)));
			}));
		}

		public Task AwaitReturn(CancellationToken ct)
		{
			return _materialsDetailView.AwaitReturn(ct);
		}

		public void AllowMoveMaterialIndex()
		{
			_materialsDetailView.AllowMoveMaterialIndex();
		}
	}
}
