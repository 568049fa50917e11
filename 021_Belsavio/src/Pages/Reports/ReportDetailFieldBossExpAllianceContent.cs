/*
 * List row that shows an alliance's symbol, display name and exp. The label is localized in
 * OnInitialized. SetData(object) is the entry point: it ignores null input, throws
 * InvalidCastException for any other type, passes the model to the base, and then fills the
 * widgets through OnDataInitialized. The property-change overrides only call the base, so a row is
 * not refreshed after its data is set.
 */
namespace Belsavio.Pages.Reports
{
	using System.ComponentModel;
	using I2.Loc;
	using WelneLio;
	using WelneLio.UI.Controls;
	using Belsavio.DataModels;
	using Belsavio.ResourceModel;
	using UnityEngine;
	using UnityEngine.UI;
	//////////////////////////////////////////////////////////////////////////////

	[DataContextType(typeof(ReportDetailFieldBossExpAllianceContentModel))]
	public class ReportDetailFieldBossExpAllianceContent : global::WelneLio.UI.Controls.CommonView,
		global::WelneLio.UI.Controls.IComposite,
		global::WelneLio.IDataContextType,
		global::Belsavio.ResourceModel.IAssetConsumer
	{
		#region fields
		[SerializeField]
		Image _iconImage;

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
				return typeof(ReportDetailFieldBossExpAllianceContentModel);
			}
		}

		protected override void OnInitialized(System.Threading.CancellationToken ct)
		{
			_expLabelText.text = ScriptLocalization.TermDefinition_ReportDetailFieldBossExpAllianceContent.AllianceExp;
		}

		void OnDataInitialized(ReportDetailFieldBossExpAllianceContentModel data)
		{
			// The symbol loads asynchronously through the asset manager. The load is tied to
			// CancelOnDestroy so that it can be cancelled when the view is destroyed.
			_iconImage.SetAllianceSymbolAsync(assetManager: this.GetAssetManager(), imageId: data.Alliance.IconImageId, ct: this.CancelOnDestroy);
			_nameText.text = data.Alliance.GetDisplayName();
			_expValueText.text = data.Exp.ToSeparateString();
		}

		public ReportDetailFieldBossExpAllianceContentModel ViewModel
		{
			get
			{
				return (ReportDetailFieldBossExpAllianceContentModel)base.DataContext;
			}
		}

		protected override void SetData(object source)
		{
			// In Unity, == reports a destroyed component as null, so this guard also skips data
			// arriving after destruction.
			if (source == null || this == null)
			{
				return;
			}
			var viewModel = source as ReportDetailFieldBossExpAllianceContentModel;
			if (viewModel == null)
			{
				// The message names the actual runtime type, which makes a mis-wired list easier
				// to trace.
				throw new System.InvalidCastException(source.GetType() + " can't cast Belsavio.Pages.Reports.ReportDetailFieldBossExpAllianceContentModel");
			}
			// The base receives the untyped source first, and then the typed overload fills the
			// icon, name and exp widgets.
			base.SetData(source);
			this.SetData(viewModel);
		}

		void SetData(ReportDetailFieldBossExpAllianceContentModel data)
		{
			this.OnDataInitialized(data);
		}

		/// <summary>
		/// The cast and null check are followed by no further handling, so only the base reacts to
		/// the change.
		/// </summary>
		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			var viewModel = base.DataContext as ReportDetailFieldBossExpAllianceContentModel;
			if (viewModel == null)
			{
				return;
			}
		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);
			var viewModel = base.DataContext as ReportDetailFieldBossExpAllianceContentModel;
			if (viewModel == null)
			{
				return;
			}
		}
	}
}
