/*
 * Loads the alliance's field boss help requests and exposes them as a bindable array of content
 * models. LoadAsync fetches the requests through the alliance model. The continuation passed to
 * OnSuccess then replaces Contents, which raises a change notification through SetProperty.
 * Contents is null until the first load has completed.
 */
using WelneLio.ComponentModel;
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using Belsavio.Views.Hero;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace Belsavio.Pages.Alliance
{
	public class AllianceFieldBossHelpRequestPageModel : DisposeOnDetachingBindableBase
	{
		public AllianceFieldBossHelpRequestPageModel(AllianceGroupModel groupModel)
		{
			// GroupModel must be set first, because the AllianceModel property used on the next
			// line reads through it.
			this.GroupModel = groupModel;
			this.HeroMarchInfoModel = new HeroMarchInfoModel(this.AllianceModel.ValiantRepository.Hero, this.AllianceModel.GetPlayer(), null);
		}

		private AllianceModel AllianceModel
		{
			get
			{
				return this.GroupModel.AllianceModel;
			}
		}

		public HeroMarchInfoModel HeroMarchInfoModel { get; private set; }

		public AllianceFieldBossHelpRequestContentModel[] Contents
		{
			get
			{
				return this._value.Contents;
			}
			set
			{
				base.SetProperty<AllianceFieldBossHelpRequestContentModel[]>(ref this._value.Contents, value, AllianceFieldBossHelpRequestPageModel.ContentsProperty);
			}
		}

		public Task LoadAsync()
		{
			// Passing CancellationToken.None means this page never cancels the fetch.
			return this.AllianceModel.GetFieldBossHelpRequestsAsync(CancellationToken.None).OnSuccess(delegate(IEnumerable<FieldBossHelp> r)
			{
				this.Contents = (from x in r
				select new AllianceFieldBossHelpRequestContentModel(x, this.AllianceModel.CityPosition)).ToArray<AllianceFieldBossHelpRequestContentModel>();
			});
		}

		private static readonly PropertyChangedEventArgs ContentsProperty = new PropertyChangedEventArgs("Contents");

		internal AllianceGroupModel GroupModel { get; private set; }

		/// <summary>
		/// Holds the backing field that SetProperty updates by reference.
		/// </summary>
		private AllianceFieldBossHelpRequestPageModel.NotifyRecord _value;

		private struct NotifyRecord
		{
			public AllianceFieldBossHelpRequestContentModel[] Contents;
		}
	}
}
