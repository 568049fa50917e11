/*
 * A toggle that shows one alliance rank choice, as an icon and a formatted label, and reports
 * itself as clicked when it is switched on. SetData checks that the bound object is an
 * AllianceRankPromotionContentModel and copies its Rank and Enabled into the view.
 * SourcePropertyChanged reapplies either value when the model reports that it changed.
 */
using System;
using System.ComponentModel;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using Belsavio;
using Belsavio.ResourceModel;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	[DataContextType(typeof(AllianceRankPromotionContentModel))]
	public class AllianceRankPromotionContent : CommonToggle, IComposite, IDataContextType, IAssetConsumer
	{
		protected override void StartInternal()
		{
			base.StartInternal();
			// Only a change to on emits a click, passing this toggle, and switching off emits
			// nothing. The subscription goes into Disposables so that it ends with the control.
			base.Disposables.Add(this.IsOnChanged.Subscribe(delegate(bool isOn)
			{
				if (!isOn)
				{
					return;
				}
				this._Click.OnNext(this);
			}));
		}

		[BindingProperty("Rank")]
		public int Rank
		{
			set
			{
				// The icon load is not awaited, so the image may appear after the label is set.
				// For a rank of 3, the label is AllianceRankFormat with 3 inserted.
				this._rankIconImage.SetAllianceRankIconAsync(this.GetAssetManager(), value);
				this._rankText.text = string.Format(ScriptLocalization.TermDefinition.AllianceRankFormat, value);
			}
		}

		[BindingProperty("Enabled")]
		public bool Enabled
		{
			set
			{
				this.Interactable = value;
			}
		}

		public AllianceRankPromotionContentModel ViewModel
		{
			get
			{
				return (AllianceRankPromotionContentModel)base.DataContext;
			}
		}

		Type IDataContextType.DataContextType
		{
			get
			{
				return typeof(AllianceRankPromotionContentModel);
			}
		}

		protected override void SetData(object source)
		{
			if (source == null || this == null)
			{
				return;
			}
			AllianceRankPromotionContentModel allianceRankPromotionContentModel = source as AllianceRankPromotionContentModel;
			if (allianceRankPromotionContentModel == null)
			{
				// A non-null source of any other type is treated as an error rather than ignored.
				throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.Alliance.AllianceRankPromotionContentModel");
			}
			base.SetData(source);
			this.SetData(allianceRankPromotionContentModel);
		}

		private void SetData(AllianceRankPromotionContentModel data)
		{
			this.Rank = data.Rank;
			this.Enabled = data.Enabled;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			AllianceRankPromotionContentModel dataContext = base.DataContext as AllianceRankPromotionContentModel;
			if (dataContext == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			AllianceRankPromotionContentModel dataContext = base.DataContext as AllianceRankPromotionContentModel;
			if (dataContext == null)
			{
				return;
			}
			// Other property names are ignored.
			if (e.PropertyName == "Rank")
			{
				this.Rank = dataContext.Rank;
			}
			if (e.PropertyName == "Enabled")
			{
				this.Enabled = dataContext.Enabled;
			}
		}

		[SerializeField]
		private Image _rankIconImage;

		[SerializeField]
		private Text _rankText;
	}
}
