/*
 * Represents an empty enhancer entry in the equipment detail. It binds nothing from its model: the
 * only data-context handler returns at once.
 */
using System;
using System.Threading;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;

namespace Belsavio.Pages.Equipment
{
	[JetBrains.Annotations.UsedImplicitly (JetBrains.Annotations.ImplicitUseTargetFlags.WithMembers)]
	[WelneLio.DataContextType (typeof (EquipmentDetailEnhancerEmptyContentModel))]
	public class EquipmentDetailEnhancerEmptyContent : CommonTangible,
		IDataContextType
	{
		System.Type WelneLio.IDataContextType.DataContextType {
			get { return typeof (EquipmentDetailEnhancerEmptyContentModel); }
		}

		public EquipmentDetailEnhancerEmptyContentModel ViewModel {
			get	{ return (EquipmentDetailEnhancerEmptyContentModel)this.DataContext; }
		}

		private void OnStart ()
		{
			this.DataContextChanged.Subscribe (dc =>
				{
					return;
				});
		}

		protected override void OnInitialized(CancellationToken ct)
		{
			// Names this object before the base initialization runs with the same cancellation
			// token.
			Name = "EquipmentDetailEnhancerEmptyContent";
			base.OnInitialized (ct);
		}
	}
}
