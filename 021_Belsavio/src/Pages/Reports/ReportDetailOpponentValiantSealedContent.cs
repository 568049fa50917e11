/*
 * Displays the report for an opponent's valiant being sealed: the body text and the dark crystal
 * amount gained, next to a dark crystal icon. StartInternal first runs the base. It then requests
 * the icon, writes the localized header and calls OnStart. OnStart subscribes to context swaps,
 * which refill both values, and to source property changes, which refill only the value named in
 * the event. It then applies any model that was set before these subscriptions existed.
 */
namespace Belsavio.Pages.Reports
{
	using System;
	using I2.Loc;
	using WelneLio;
	using WelneLio.UI.Controls;
	using WelneLio.UI.Controls.BindingTarget;
	using Belsavio.DataModels;
	using Belsavio.ResourceModel;
	using UnityEngine;
	using UnityEngine.UI;
	//////////////////////////////////////////////////////////////////////////////

	[DataContextType(typeof(ReportDetailOpponentValiantSealedContentModel))]
	public class ReportDetailOpponentValiantSealedContent : global::WelneLio.UI.Controls.CommonView,
		global::WelneLio.UI.Controls.IComposite,
		global::WelneLio.IDataContextType,
		global::Belsavio.ResourceModel.IAssetConsumer
	{
		#region fields
		[SerializeField]
		Text _bodyText;

		[SerializeField]
		Image _iconImage;

		[SerializeField]
		Text _darkCrystalHeaderText;

		[SerializeField]
		Text _darkCrystalValueText;
		#endregion

		System.Type global::WelneLio.IDataContextType.DataContextType
		{
			get
			{
				return typeof(ReportDetailOpponentValiantSealedContentModel);
			}
		}

		public ReportDetailOpponentValiantSealedContentModel ViewModel
		{
			get
			{
				return (ReportDetailOpponentValiantSealedContentModel)base.DataContext;
			}
		}

		void OnStart()
		{
			this.DataContextChanged.Subscribe((dc) =>
			{
				if (this.ViewModel == null)
				{
					return;
				}

				this.SetBody(this.ViewModel == null ? default(string) : this.ViewModel.Body);
				this.SetDarkCrystalQuantity(this.ViewModel == null ? default(int) : this.ViewModel.DarkCrystalQuantity);
			});
			// Each case refreshes only the widget tied to that property name. Names that are not
			// listed fall through with no effect.
			this.SourcePropertyChangedEvent
				.Subscribe((value) =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(ReportDetailOpponentValiantSealedContentModel.Body):
							this.SetBody(this.ViewModel == null ? default(string) : this.ViewModel.Body);
							break;
						case nameof(ReportDetailOpponentValiantSealedContentModel.DarkCrystalQuantity):
							this.SetDarkCrystalQuantity(this.ViewModel == null ? default(int) : this.ViewModel.DarkCrystalQuantity);
							break;
					}
				});
			// Covers a model assigned before OnStart, because neither subscription replays past
			// events.
			if (this.ViewModel != null)
			{
				this.SetBody(this.ViewModel == null ? default(string) : this.ViewModel.Body);
				this.SetDarkCrystalQuantity(this.ViewModel == null ? default(int) : this.ViewModel.DarkCrystalQuantity);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			// The icon is fixed to the DarkCrystal parameter code and does not depend on the
			// model.
			_iconImage.SetParameterCodeIconAsync(assetManager: this.GetAssetManager(), code: ParameterCode.DarkCrystal);
			_darkCrystalHeaderText.text = ScriptLocalization.TermDefinition_ReportDetailOpponentValiantSealedContent.GainedDarkCrystal;

			// OnStart runs last, after the static widgets are set up.
			this.OnStart();
		}

		void SetBody(string value)
		{
			_bodyText.text = value;
		}

		void SetDarkCrystalQuantity(int value)
		{
			_darkCrystalValueText.text = value.ToSeparateString();
		}
	}
}
