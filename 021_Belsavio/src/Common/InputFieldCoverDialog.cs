/*
 * Shows a dialog that covers an input field while it is being edited. It closes when editing ends,
 * or when its close button is tapped, which also plays the cancel sound.
 */
using System;
using WelneLio;
using WelneLio.Audio;
using WelneLio.Common;
using WelneLio.UI;
using WelneLio.UI.Controls;
using Belsavio.Dialog;
using Belsavio.ResourceModel;

using UnityEngine;
using UnityEngine.UI;
using UniRx;
using TaskNavigation.Navigatables.Dialogs;


namespace Belsavio.Common
{
	/// <summary>
	/// 入力フィールドカバーダイアログ
	/// </summary>
	[DataContextType( typeof( InputFieldCoverDialogModel ) )]
	public class InputFieldCoverDialog : DialogBase, IComposite, IDataContextType, IAssetConsumer, IAudioConsumer
	{
		[SerializeField]
		private CommonTangible _closeButton;



		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof( InputFieldCoverDialogModel );
			}
		}

		public InputFieldCoverDialogModel ViewModel
		{
			get
			{
				return ( InputFieldCoverDialogModel ) this.DataContext;
			}
		}




		private void OnStart()
		{
			this.DataContextChanged
				.Subscribe( ( dc ) =>
				{
					if( this.ViewModel == null ) return;
					this.SetBindingThis( this.ViewModel );
				} );

			if( this.ViewModel != null )
			{
				this.SetBindingThis( this.ViewModel );
			}

		}


		protected override void StartInternal()
		{
			base.StartInternal();

			this.OnStart();

			// The close button subscription is made once at start, apart from the data context
			// bindings.
			this._closeButton.Click.Subscribe( _ =>
			{
				this.Play( SoundEffectNames.Cancel );
				this.Close();
			} );
		}



		#region Binding to DataProperty


		/// <summary>
		/// The end-edit subscription goes into DataContextDisposables, tying it to the current data
		/// context; OnStart binds again whenever the context changes.
		/// </summary>
		private void SetBindingThis( InputFieldCoverDialogModel value )
		{
			value.OnEndEdit
				.Subscribe( _ => this.Close() ).AddTo( DataContextDisposables );
		}


		#endregion
	}
}
