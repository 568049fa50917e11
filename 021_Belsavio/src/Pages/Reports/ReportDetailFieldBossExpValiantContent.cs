/*
 * List row that shows a valiant's thumbnail, name and exp, with the exp label localized in
 * OnInitialized. SetData(object) rejects foreign types and forwards the model's
 * BattleReportValiantItem to a write-only binding property, which fills all three widgets.
 * SourcePropertyChanged reapplies that property when the model raises a change under that name.
 */
namespace Belsavio.Pages.Reports
{
	using System.ComponentModel;
	using I2.Loc;
	using WelneLio;
	using WelneLio.UI.Controls;
	using Belsavio.DataModels;
	using Belsavio.Views.Hero;
	using UnityEngine;
	using UnityEngine.UI;
	//////////////////////////////////////////////////////////////////////////////

	[DataContextType(typeof(ReportDetailFieldBossExpValiantContentModel))]
	public class ReportDetailFieldBossExpValiantContent : global::WelneLio.UI.Controls.CommonView,
		global::WelneLio.IDataContextType
	{
		#region fields
		[SerializeField]
		ContentControl _thumbnailContent;

		[SerializeField]
		Text _nameText;

		[SerializeField]
		Text _expLabelText;

		[SerializeField]
		Text _expValueText;
		#endregion

		System.Type global::WelneLio.IDataContextType.DataContextType
		{
			get
			{
				return typeof(ReportDetailFieldBossExpValiantContentModel);
			}
		}

		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			_expLabelText.text = ScriptLocalization.TermDefinition_ReportDetailFieldBossExpValiantContent.ValiantExp;
		}

		/// <summary>
		/// This property is write-only. Each assignment builds a new thumbnail model with no user,
		/// clickable, and with the level shown. The value and its Valiant must be non-null, because
		/// both are dereferenced without checks.
		/// </summary>
		[BindingProperty(nameof(BattleReportValiantItem))]
		public Belsavio.DataModels.BattleReportValiantItem BattleReportValiantItem
		{
			set
			{
				_thumbnailContent.DataContext = new HeroThumbnailContentModel(value.Valiant.Info, user: null, clickable: true, isVisibleLevel: true);
				_nameText.text = value.Valiant.Name;
				_expValueText.text = value.Exp.ToSeparateString();
			}
		}

		public ReportDetailFieldBossExpValiantContentModel ViewModel
		{
			get
			{
				return (ReportDetailFieldBossExpValiantContentModel)base.DataContext;
			}
		}

		protected override void SetData(object source)
		{
			// In Unity, == reports a destroyed component as null, so data arriving after
			// destruction is ignored.
			if (source == null || this == null)
			{
				return;
			}
			var viewModel = source as ReportDetailFieldBossExpValiantContentModel;
			if (viewModel == null)
			{
				throw new System.InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Reports.ReportDetailFieldBossExpValiantContentModel");
			}
			// The base gets the raw source before the typed overload pushes the item into the
			// widgets.
			base.SetData(source);
			this.SetData(viewModel);
		}

		void SetData(ReportDetailFieldBossExpValiantContentModel data)
		{
			this.BattleReportValiantItem = data.BattleReportValiantItem;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var viewModel = base.DataContext as ReportDetailFieldBossExpValiantContentModel;
			if (viewModel == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var viewModel = base.DataContext as ReportDetailFieldBossExpValiantContentModel;
			if (viewModel == null)
			{
				return;
			}
			// Only a change to BattleReportValiantItem refreshes the row. Notifications under any
			// other name are ignored.
			if (e.PropertyName == nameof(viewModel.BattleReportValiantItem))
			{
				this.BattleReportValiantItem = viewModel.BattleReportValiantItem;
			}
		}
	}
}
