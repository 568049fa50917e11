/*
 * Loads one ranking's detail through a group model and exposes it as bindable properties for the
 * detail view. LoadAsync reads the group's currently selected ranking id and runs LoadIterator as
 * a coroutine wrapped in a Task. When the request's result is available, the title, period and
 * content models are set, and the notifying setters let a bound view refresh.
 */
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Views.Ranking;
using UnityEngine;

namespace Belsavio.Pages.Rankings
{
	public class RankingDetailViewModel : DisposeOnDetachingBindableBase
	{
		private RankingGroupModel _groupModel;

		// ==========================================
		// Fields
		// ==========================================
		private string _title;
		private RankingContentModel _myRankingContentModel;
		private RankingContentModel[] _contentModels;

		public RankingDetailViewModel(RankingGroupModel groupModel)
		{
			_groupModel = groupModel;
		}

		// ==========================================
		// Properties
		// ==========================================
		public string Title
		{
			get { return _title; }
			private set { SetProperty(ref _title, value); }
		}

		public Period Period { get; private set; }

		public RankingContentModel MyRankingContentModel
		{
			get { return _myRankingContentModel; }
			private set { SetProperty(ref _myRankingContentModel, value); }
		}

		public RankingContentModel[] ContentModels
		{
			get { return _contentModels; }
			private set { SetProperty(ref _contentModels, value); }
		}

		public Task LoadAsync()
		{
			return LoadIterator(_groupModel.SelectedRankingId).StartCoroutine();
		}

		private IEnumerator LoadIterator(int id)
		{
			var result = _groupModel.GetRankingDetail(id);
			yield return result;
			this.Title = result.Result.Name;
			this.Period = result.Result.Period;
			// A null ranking list becomes empty and is then cut to DetailViewQuantity entries. For
			// example, with 50 rankings and a quantity of 10, only the first 10 get content
			// models.
			CreateContentModels(result.Result.MyRanking, result.Result.Rankings.EmptyIfNull().Take(_groupModel.DetailViewQuantity));
		}

		private void CreateContentModels(Ranking myRanking, System.Collections.Generic.IEnumerable<Ranking> rankings)
		{
			MyRankingContentModel = CreateContentModel((IRanking)myRanking, false);
			ContentModels = rankings.Select(x => CreateContentModel((IRanking)x, true)).ToArray();
		}

		private RankingContentModel CreateContentModel(IRanking iRanking, bool badgeVisible)
		{
			if (iRanking == null)
			{
				return null;
			}
			// Null input yields null, which the view shows as out of ranking. The badge needs both
			// the caller's flag and IsSelf, so the player's own row in the list gets it but the
			// separate my-rank entry never does.
			return new RankingContentModel(iRanking, badgeVisible && iRanking.IsSelf);
		}
	}
}
