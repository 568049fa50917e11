/*
 * Unity UI view for one alliance job-support entry: a user thumbnail and name, a job icon,
 * description and count texts, and a progress slider. When a data context is assigned, SetData
 * checks its type, passes it to the base, then pushes every model property through the write-only
 * binding setters. Afterwards SourcePropertyChanged refreshes only the field whose name matches
 * the change notification. Every setter writes straight into a serialized Unity component.
 */
using System;

using System.ComponentModel;

using GeneratedCommon.Tasks;

using WelneLio;

using WelneLio.UI.Controls;

using Belsavio.ResourceModel;

using UnityEngine.UI;

namespace Belsavio.Pages.Alliance
{
	[DataContextType(typeof(AllianceJobSupportContentModel))]
	public class AllianceJobSupportContent : CommonView, IComposite, IDataContextType, IAssetConsumer
	{

		[UnityEngine.SerializeField]
		private Text _userNameText;

		[UnityEngine.SerializeField]
		private Belsavio.ContentControl _userContent;

		[UnityEngine.SerializeField]
		private Image _jobIconImage;

		[UnityEngine.SerializeField]
		private Text _descriptionText;

		[UnityEngine.SerializeField]
		private UnityEngine.UI.Slider _progressSlider;

		[UnityEngine.SerializeField]
		private Text _countText;

		Type IDataContextType.DataContextType { get { return typeof(AllianceJobSupportContentModel); } }

		[WelneLio.BindingProperty("UserOutline")]
		public Belsavio.DataModels.UserOutline UserOutline
		{
			set
			{
				// Each assignment builds a new thumbnail model from the outline, true and the
				// alliance-button menu mode. Name is then read without a null check, so a null
				// outline throws here.
				_userContent.DataContext = new Belsavio.Views.User.UserThumbnailContentModel(value, true, Belsavio.Common.Profile.ProfileDialogModel.MenuMode.VisibleAllianceButton);
				_userNameText.text = value.Name;
			}
		}

		[WelneLio.BindingProperty("Job")]
		public Belsavio.DataModels.Job Job
		{
			set
			{
				// The icon loads asynchronously and is not awaited, so the setter returns before
				// the image changes.
				_jobIconImage.SetJobIconAsync(this.GetAssetManager(), value).FireAndForget();
			}
		}

		[WelneLio.BindingProperty("Description")]
		public string Description
		{
			set { _descriptionText.text = value; }
		}

		[WelneLio.BindingProperty("Count")]
		public string Count
		{
			set { _countText.text = value; }
		}

		[WelneLio.BindingProperty("Progress")]
		public float Progress
		{
			// Unity's Slider clamps the value into its own min/max range.
			set { _progressSlider.value = value; }
		}

		public AllianceJobSupportContentModel ViewModel { get { return (AllianceJobSupportContentModel)this.DataContext; } }

		protected override void SetData(object source)
		{
			// `this == null` uses Unity's overloaded equality, so it is true once the component
			// has been destroyed.
			if (source == null || this == null)
				return;

			var viewModel = source as AllianceJobSupportContentModel;

			// A non-null source of another type throws rather than being ignored.
			if (viewModel == null)
				throw new System.InvalidCastException(source.GetType().ToString() + " can't cast " + "Belsavio.Pages.Alliance.AllianceJobSupportContentModel");

			base.SetData(source);

			SetData(viewModel);
		}

		private void SetData(AllianceJobSupportContentModel data)
		{
			this.UserOutline = data.UserOutline;
			this.Job = data.Job;
			this.Description = data.Description;
			this.Count = data.Count;
			this.Progress = data.Progress;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);

			var dataContext = this.DataContext as AllianceJobSupportContentModel;

			if (dataContext == null)
				return;

		}

		protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.SourcePropertyChanged(sender, e);

			var dataContext = this.DataContext as AllianceJobSupportContentModel;

			if (dataContext == null)
				return;

			// Names are compared as exact strings against the model's property names. A name that
			// matches none of them changes no field.
			if (e.PropertyName == "UserOutline")
				this.UserOutline = dataContext.UserOutline;

			if (e.PropertyName == "Job")
				this.Job = dataContext.Job;

			if (e.PropertyName == "Description")
				this.Description = dataContext.Description;

			if (e.PropertyName == "Count")
				this.Count = dataContext.Count;

			if (e.PropertyName == "Progress")
				this.Progress = dataContext.Progress;

		}
	}
}
