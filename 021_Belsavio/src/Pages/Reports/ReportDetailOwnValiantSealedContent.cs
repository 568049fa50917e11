/*
 * Displays the report for the user's own valiant being sealed: the body text and the friendship
 * points lost, under a localized header. OnStart subscribes to context swaps, which refill both
 * values, and to source property changes, which refill only the value named in the event. It then
 * applies any model set earlier. Changes to Previous and Current are matched in the switch but
 * update nothing here.
 */
namespace Belsavio.Pages.Reports
{
	using System;
	using I2.Loc;
	using WelneLio;
	using WelneLio.UI.Controls;
	using WelneLio.UI.Controls.BindingTarget;
	using Belsavio.DataModels;
	using UnityEngine;
	using UnityEngine.UI;
	//////////////////////////////////////////////////////////////////////////////

	[DataContextType(typeof(ReportDetailOwnValiantSealedContentModel))]
	public class ReportDetailOwnValiantSealedContent : global::WelneLio.UI.Controls.CommonView,
		global::WelneLio.IDataContextType
	{
		#region fields
		[SerializeField]
		Text _bodyText;

		[SerializeField]
		Text _friendshipPointHeaderText;

		[SerializeField]
		Text _friendshipPointValueText;
		#endregion

		System.Type global::WelneLio.IDataContextType.DataContextType
		{
			get
			{
				return typeof(ReportDetailOwnValiantSealedContentModel);
			}
		}

		public ReportDetailOwnValiantSealedContentModel ViewModel
		{
			get
			{
				return (ReportDetailOwnValiantSealedContentModel)base.DataContext;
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
				this.SetFriendshipPointDiff(this.ViewModel == null ? default(int) : this.ViewModel.FriendshipPointDiff);
			});
			this.SourcePropertyChangedEvent
				.Subscribe((value) =>
				{
					switch (value.EventArgs.PropertyName)
					{
						case nameof(ReportDetailOwnValiantSealedContentModel.Body):
							this.SetBody(this.ViewModel == null ? default(string) : this.ViewModel.Body);
							break;
						case nameof(ReportDetailOwnValiantSealedContentModel.FriendshipPointDiff):
							this.SetFriendshipPointDiff(this.ViewModel == null ? default(int) : this.ViewModel.FriendshipPointDiff);
							break;
						// These two names are listed so that their notifications are recognized
						// but do not change any widget.
						case nameof(ReportDetailOwnValiantSealedContentModel.Previous):
							break;
						case nameof(ReportDetailOwnValiantSealedContentModel.Current):
							break;
					}
				});
			// Applies a model assigned before OnStart, because the subscriptions do not see
			// earlier assignments.
			if (this.ViewModel != null)
			{
				this.SetBody(this.ViewModel == null ? default(string) : this.ViewModel.Body);
				this.SetFriendshipPointDiff(this.ViewModel == null ? default(int) : this.ViewModel.FriendshipPointDiff);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			// The header is written before OnStart, since it does not depend on the model.
			_friendshipPointHeaderText.text = ScriptLocalization.TermDefinition_ReportDetailOwnValiantSealedContent.LostFriendship;
			this.OnStart();
		}

		void SetBody(string value)
		{
			_bodyText.text = value;
		}

		void SetFriendshipPointDiff(int value)
		{
			_friendshipPointValueText.text = value.ToSeparateString();
		}
	}
}
