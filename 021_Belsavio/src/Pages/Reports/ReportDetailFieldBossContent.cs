/*
 * Displays a field boss report: the body text, the boss's remaining-life gauge, a list of exp rows
 * and a list of rewards. StartInternal calls OnStart and then writes the localized list headers.
 * OnStart subscribes to DataContextChanged so that every later model swap refills all four parts.
 * It also fills them at once when a model is already set, because that assignment happened before
 * the subscription existed. Nothing here listens for property changes on the model, so only a
 * context swap refreshes the view.
 */
namespace Belsavio.Pages.Reports
{
	using System;
	using System.Linq;
	using I2.Loc;
	using WelneLio;
	using WelneLio.UI.Controls;
	using WelneLio.UI.Controls.BindingTarget;
	using Belsavio.DataModels;
	using UnityEngine;
	using UnityEngine.UI;
	//////////////////////////////////////////////////////////////////////////////

	[DataContextType(typeof(ReportDetailFieldBossContentModel))]
	public class ReportDetailFieldBossContent : global::WelneLio.UI.Controls.CommonView,
		global::WelneLio.IDataContextType
	{
		#region fields
		[SerializeField]
		Text _bodyText;

		[SerializeField]
		Slider _gaugeSlider;

		[SerializeField]
		Text _gaugeSliderText;

		[SerializeField]
		GameObject _expGroup;

		[SerializeField]
		Text _expHeaderText;

		[SerializeField]
		ListView _expContentListView;

		[SerializeField]
		Text _rewardHeaderText;

		[SerializeField]
		ListView _rewardContentListView;

		[SerializeField]
		Text _rewardContentListText;
		#endregion

		System.Type global::WelneLio.IDataContextType.DataContextType
		{
			get
			{
				return typeof(ReportDetailFieldBossContentModel);
			}
		}

		public ReportDetailFieldBossContentModel ViewModel
		{
			get
			{
				return (ReportDetailFieldBossContentModel)base.DataContext;
			}
		}

		/// <summary>
		/// With no model present, both paths skip, and the widgets keep whatever they last showed.
		/// </summary>
		void OnStart()
		{
			this.DataContextChanged.Subscribe((dc) =>
			{
				if (this.ViewModel == null)
				{
					return;
				}

				this.SetBody(this.ViewModel == null ? default(string) : this.ViewModel.Body);
				this.SetFieldBoss(this.ViewModel == null ? default(FieldBoss) : this.ViewModel.FieldBoss);
				this.SetFieldBossExpContents(this.ViewModel == null ? default(IReportDetailFieldBossExpContentModel[]) : this.ViewModel.FieldBossExpContents);
				this.SetRewardContents(this.ViewModel == null ? default(DataModels.RewardPlan[]) : this.ViewModel.RewardContents);
			});
			if (this.ViewModel != null)
			{
				this.SetBody(this.ViewModel == null ? default(string) : this.ViewModel.Body);
				this.SetFieldBoss(this.ViewModel == null ? default(FieldBoss) : this.ViewModel.FieldBoss);
				this.SetFieldBossExpContents(this.ViewModel == null ? default(IReportDetailFieldBossExpContentModel[]) : this.ViewModel.FieldBossExpContents);
				this.SetRewardContents(this.ViewModel == null ? default(DataModels.RewardPlan[]) : this.ViewModel.RewardContents);
			}
		}

		protected override void StartInternal()
		{
			this.OnStart();

			// The headers do not depend on the model, so they are written once after the bindings
			// are in place.
			_expHeaderText.text = ScriptLocalization.TermDefinition_ReportDetailFieldBossContent.GainedExperiencePoint;
			_rewardHeaderText.text = ScriptLocalization.TermDefinition_ReportDetailFieldBossContent.GainedReward;
		}

		void SetBody(string value)
		{
			_bodyText.text = value;
		}

		void SetFieldBoss(FieldBoss value)
		{
			// The life values must be non-null and MaxLife must be nonzero for the rate to be
			// meaningful.
			int max = value.FieldBossMaster.MaxLife;
			int current = value.Life;
			// Both operands are cast to float so the division is not integer division, which would
			// give 0 for any partly damaged boss. For example, Life 50 of MaxLife 200 gives 0.25,
			// which drives both the slider value and the percentage text.
			var rate = (float)current / (float)max;
			_gaugeSliderText.text = rate.ToPercentage(2);
			_gaugeSlider.value = rate;
			// The exp group is hidden only for Solo bosses and shown for every other
			// FieldBossType.
			_expGroup.SetActive(value.Type != FieldBossType.Solo);
		}

		void SetFieldBossExpContents(IReportDetailFieldBossExpContentModel[] value)
		{
			_expContentListView.DataContext = value;
		}

		void SetRewardContents(Belsavio.DataModels.RewardPlan[] value)
		{
			// The placeholder text is visible only when the reward list has no entries, with a
			// null array counted as empty through EmptyIfNull. The list view receives the array as
			// given, even when it is null.
			_rewardContentListText.gameObject.SetActive(!value.EmptyIfNull().Any());
			_rewardContentListView.DataContext = value;
		}
	}
}
