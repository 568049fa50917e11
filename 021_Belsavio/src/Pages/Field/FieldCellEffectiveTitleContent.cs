/*
 * Shows an effective-title icon on a field cell. When the view starts, and whenever its
 * DataContext changes to a non-null model, it asks the asset manager for the icon matching the
 * master's ImageId. When the sprite arrives, it is applied and exactly one of the positive or
 * negative effect objects is activated, based on the master's IsPositive flag.
 */
using GeneratedCommon.Tasks;
using Belsavio.ResourceModel;
using WelneLio;
using WelneLio.UI.Controls;
using System;
using UniRx;
using UnityEngine;

namespace Belsavio.Pages.Field
{
	[DataContextType( typeof ( FieldCellEffectiveTitleContentModel ) )]
	internal class FieldCellEffectiveTitleContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{
		[SerializeField] private SpriteRenderer _iconSpriteRenderer;
		[SerializeField] private GameObject _positiveEffect;
		[SerializeField] private GameObject _negativeEffect;

		public FieldCellEffectiveTitleContent()
		{
		}

		Type IDataContextType.DataContextType => typeof ( FieldCellEffectiveTitleContentModel );

		public FieldCellEffectiveTitleContentModel ViewModel => ( FieldCellEffectiveTitleContentModel )this.DataContext;

		private void OnStart()
		{
			this.DataContextChanged.Subscribe( ( dc ) => {
				if( this.ViewModel == null ) return;
				SetBindingThis( this.ViewModel );
			} );

			if( this.ViewModel != null ) {
				SetBindingThis( this.ViewModel );
			}
		}

		/// <summary>
		/// OnStart runs only after base start-up, so the subscription and the first binding happen
		/// once the view is started.
		/// </summary>
		protected override void StartInternal()
		{
			base.StartInternal();

			OnStart();
		}

		/// <summary>
		/// The load is fire-and-forget. The sprite and both effect flags keep their previous state
		/// until it succeeds, and nothing is applied if it fails.
		/// </summary>
		private void SetBindingThis( FieldCellEffectiveTitleContentModel value )
		{
			this.GetAssetManager().GetEffectiveTitleIconAsync( value.Master.ImageId ).OnSuccess( ( sprite ) => {
				_iconSpriteRenderer.sprite = sprite;
				var isPositive = value.Master.IsPositive;
				_positiveEffect.SetActive( isPositive );
				_negativeEffect.SetActive( !isPositive );
			}, this ).FireAndForget();
		}
	}
}
