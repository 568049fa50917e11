/*
 * A view model for the expedition destination dialog. The constructor keeps the expedition model,
 * its required repository, the destination info built from the master and the expeditioner's
 * related job holder. LoadAsync fills the reward collection properties. The first attach builds
 * the ability and period content, starts a one-second timer for non-permanent destinations and
 * subscribes to repository and job changes. Each of those changes runs Invalidate, which
 * recomputes the price, the requirement lists and CanExpedition. Values received on the
 * IObserver<object> side are passed to this dialog's own subscribers through a Subject.
 */
using GeneratedCommon.Tasks;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio;
using WelneLio.Common;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

namespace Belsavio.Pages.Expedition
{
	public class ExpeditionDestinationDialogModel:DisposeOnDetachingBindableBase,IObservable<ExpeditionDestinationDialogResult>,IObserver<object>
	{
		public ExpeditionDestinationDialogModel(ExpeditionModel expeditionModel,ExpeditionDestinationMaster master)
		{
			_model=expeditionModel;
			_requiredRepository=_model.RequiredRepository;
			// The cast gives the null a compile-time type of Position, so the call binds to a
			// parameter of that type.
			_info=expeditionModel.CreateExpeditionDestinationInfo(master,(Position)null);
			_relatedJob=_model.GetExpeditionerRelatedJobs();
		}

		static readonly PropertyChangedEventArgs InstantlyPriceProperty=new PropertyChangedEventArgs("InstantlyPrice");
		static readonly PropertyChangedEventArgs RequirementResearchsProperty=new PropertyChangedEventArgs("RequirementResearchs");
		static readonly PropertyChangedEventArgs PeriodContentModelProperty=new PropertyChangedEventArgs("PeriodContentModel");
		static readonly PropertyChangedEventArgs RequirementRewardPlansProperty=new PropertyChangedEventArgs("RequirementRewardPlans");
		static readonly PropertyChangedEventArgs RequirementResourcesProperty=new PropertyChangedEventArgs("RequirementResources");
		static readonly PropertyChangedEventArgs ExpeditionRewardCollectCountProperty=new PropertyChangedEventArgs("ExpeditionRewardCollectCount");
		static readonly PropertyChangedEventArgs ExpeditionRewardContentsProperty=new PropertyChangedEventArgs("ExpeditionRewardContents");
		static readonly PropertyChangedEventArgs AbilityContentModelsProperty=new PropertyChangedEventArgs("AbilityContentModels");
		static readonly PropertyChangedEventArgs CanExpeditionProperty=new PropertyChangedEventArgs("CanExpedition");

		/// <summary>
		/// Holds the backing values for every notifying property in one place. Because _value is a
		/// field and not a local, each setter's ref argument updates the stored value directly.
		/// </summary>
		struct NotifyRecord
		{
			public long InstantlyPrice;
			public Requirement[] RequirementResearchs;
			public ExpeditionPeriodContentModel PeriodContentModel;
			public Requirement[] RequirementRewardPlans;
			public RequirementResourceContentModel[] RequirementResources;
			public Fraction<int> ExpeditionRewardCollectCount;
			public ExpeditionRewardThumbnailContentModel[] ExpeditionRewardContents;
			public ExpeditionAbilityListContentModel[] AbilityContentModels;
			public bool CanExpedition;
		}

		NotifyRecord _value;
		ExpeditionModel _model;
		RequiredRepository _requiredRepository;
		ExpeditionDestinationInfo _info;
		InventoryItemHolder<JobContentModel> _relatedJob;

		public long InstantlyPrice
		{
			get {return _value.InstantlyPrice;}
			set {SetProperty(ref _value.InstantlyPrice,value,InstantlyPriceProperty);}
		}
		public Requirement[] RequirementResearchs
		{
			get {return _value.RequirementResearchs;}
			set {SetProperty(ref _value.RequirementResearchs,value,RequirementResearchsProperty);}
		}
		public ExpeditionPeriodContentModel PeriodContentModel
		{
			get {return _value.PeriodContentModel;}
			set {SetProperty(ref _value.PeriodContentModel,value,PeriodContentModelProperty);}
		}
		public Requirement[] RequirementRewardPlans
		{
			get {return _value.RequirementRewardPlans;}
			set {SetProperty(ref _value.RequirementRewardPlans,value,RequirementRewardPlansProperty);}
		}
		public RequirementResourceContentModel[] RequirementResources
		{
			get {return _value.RequirementResources;}
			set {SetProperty(ref _value.RequirementResources,value,RequirementResourcesProperty);}
		}
		public Fraction<int> ExpeditionRewardCollectCount
		{
			get {return _value.ExpeditionRewardCollectCount;}
			set {SetProperty(ref _value.ExpeditionRewardCollectCount,value,ExpeditionRewardCollectCountProperty);}
		}
		public ExpeditionRewardThumbnailContentModel[] ExpeditionRewardContents
		{
			get {return _value.ExpeditionRewardContents;}
			set {SetProperty(ref _value.ExpeditionRewardContents,value,ExpeditionRewardContentsProperty);}
		}
		public ExpeditionAbilityListContentModel[] AbilityContentModels
		{
			get {return _value.AbilityContentModels;}
			set {SetProperty(ref _value.AbilityContentModels,value,AbilityContentModelsProperty);}
		}
		public bool CanExpedition
		{
			get {return _value.CanExpedition;}
			set {SetProperty(ref _value.CanExpedition,value,CanExpeditionProperty);}
		}

		public ExpeditionDestinationMaster Master
		{
			get {return _info.Master;}
		}
		public JobContentModel RelatedJob
		{
			get {return _relatedJob.Item;}
		}

		public Task LoadAsync()
		{
			// This works apart from attaching. It sets the two reward properties from the
			// collections fetched for the master's Id.
			return _model.GetCollectionsAsync(Master.Id).OnSuccess(result=>{
				// The numerator counts the rewards whose Reward is not null, and the denominator
				// counts all rewards. For example, 5 rewards with 3 set give 3/5. The object cast
				// makes the null test a reference check that skips any overloaded operator.
				ExpeditionRewardCollectCount=new Fraction<int>(result.Rewards.Count(x=>(object)x.Reward!=null),result.Rewards.Count());
				ExpeditionRewardContents=result.Rewards.Select(x=>new ExpeditionRewardThumbnailContentModel(x)).ToArray();
			});
		}

		protected override void OnFirstAttaching()
		{
			base.OnFirstAttaching();
			AbilityContentModels=_info.GetExpeditionAbilityDifferences().Select(x=>new ExpeditionAbilityListContentModel(x)).ToIndexedArray();
			if(_info.GetPeriod()!=null)
				PeriodContentModel=new ExpeditionPeriodContentModel(_info);
			// Only time-limited destinations need the period window rechecked every second.
			// Permanent ones are recomputed only on changes.
			if(_info.Master.Discriminator!=ExpeditionDestinationMasterType.Permanent)
				AddIntervalUpdate(UpdateRemainderTime,TimeSpan.FromSeconds(1));
			// Merges the repository and job change streams into one object stream and observes it
			// on the context current at attach time. The subscription is kept in Disposables.
			Disposables.Add(Observable.Merge((IObservable<object>)_requiredRepository.Changed,_relatedJob.Changed.Select(x=>(object)x))
				.ObserveOn(SynchronizationContext.Current)
				.ThrottleOnSameFrame()
				.Subscribe(_=>Invalidate())
			);
			// Fills every property once at attach, so the view has values before any change
			// arrives.
			Invalidate();
		}

		void Invalidate()
		{
			// RelatedJob and HasRequirements are computed getters without backing fields, so their
			// notifications are raised by name here.
			OnPropertyChanged("RelatedJob");
			OnPropertyChanged("HasRequirements");
			InstantlyPrice=_model.GetInstantlyPrice((long)_info.RequiredSeconds);
			RequirementResearchs=_info.Requirements.OfType<RequirementResearchForExpedition>().ToArray();
			// Consumable and material requirements together form the reward-plan list.
			RequirementRewardPlans=_info.Requirements.Where(x=>x is RequirementConsumable || x is RequirementMaterial).ToArray();
			// Only resource requirements whose Code is a resource reach the content models.
			var requiredResources=_info.Requirements.OfType<RequirementResource>().Where(x=>x.Code.IsResource).ToArray();
			RequirementResources=CreateRequirementResourceContentModels(requiredResources).ToArray();
			UpdateRemainderTime();
		}

		IEnumerable<RequirementResourceContentModel> CreateRequirementResourceContentModels(IEnumerable<RequirementResource> requiredResources)
		{
			// The output follows the order of ViewConstants.ResourceTypes, with at most one model
			// per type, taken from the first match. For example, requirements for types B then A,
			// with a list order of A then B, give A then B. Types not in the list are dropped.
			foreach(var resourceType in ViewConstants.ResourceTypes)
			{
				var requiredResource=requiredResources.FirstOrDefault(x=>x.Code.ResourceType==resourceType);
				if(requiredResource==null)
					continue;
				yield return new RequirementResourceContentModel(requiredResource);
			}
		}

		void UpdateRemainderTime()
		{
			bool partyTaken=RelatedJob!=null;
			// With no requirements at all, the destination counts as sufficient.
			bool sufficiency=_info.Requirements.Any()?_info.Requirements.All(x=>x.Sufficiency==RequirementSufficiency.Enough):true;
			bool outOfRange=false;
			var period=_info.GetPeriod();
			if(period!=null)
				outOfRange=period.End<_info.CurrentServerTime || _info.CurrentServerTime<period.Start;
			// Departure is allowed when no related job exists, every requirement is Enough and the
			// time is inside any period. If any one of these fails, the result is false.
			CanExpedition=!partyTaken && sufficiency && !outOfRange;
		}

		/// <summary>
		/// Converts the info's seconds to a TimeSpan, so 90 becomes 1:30.
		/// </summary>
		public TimeSpan RequiredSeconds
		{
			get {return TimeSpan.FromSeconds(_info.RequiredSeconds);}
		}
		public TimeSpan OriginalRequiredSeconds
		{
			get {return TimeSpan.FromSeconds(_info.OriginalRequiredSeconds);}
		}
		public bool InstantlyPriceSufficiency
		{
			// Asks the model whether the instant price for the current required seconds can be
			// paid.
			get {return _model.GetInstantlyPriceSufficiency(_info.RequiredSeconds);}
		}
		public RewardPlanAllianceGift[] AllianceGifts
		{
			get
			{
				// Builds a new array of reward plans on every read.
				return _info.Master.AllianceGiftMaster.Select(x=>x.ToRewardPlan()).ToArray();
			}
		}
		public bool HasRequirements
		{
			get
			{
				// Despite its name, this is true for a requirement of any kind, not only research.
				bool researches=_info.Requirements.Any();
				bool job=RelatedJob!=null;
				bool period=_info.GetPeriod()!=null;
				return researches||job||period;
			}
		}

		/// <summary>
		/// For the destination the page's area group shows, on the game's expedition model; the
		/// result comes through Subscribe once the dialog is shown (IDialogUser.ShowDialogModel).
		/// </summary>
		public ExpeditionDestinationDialogModel(ExpeditionDestinationMaster master,ExpeditionAreaGroupMaster areaGroup,CancellationToken ct):this(Belsavio.Pages.MainScene.Current.DialogModelFactory.ExpeditionModel,master)
		{
		}

		/// <summary>
		/// Carries the dialog result to subscribers of this model.
		/// </summary>
		readonly System.Reactive.Subjects.Subject<ExpeditionDestinationDialogResult> _result=new System.Reactive.Subjects.Subject<ExpeditionDestinationDialogResult>();

		public IDisposable Subscribe(IObserver<ExpeditionDestinationDialogResult> observer)
		{
			return _result.Subscribe(observer);
		}

		/// <summary>
		/// The dialog closes with its result only when a departure is decided.
		/// </summary>
		void IObserver<object>.OnNext(object value)
		{
			// Null values are ignored. A non-null value of any other type throws
			// InvalidCastException at the cast.
			if(value!=null)
				_result.OnNext((ExpeditionDestinationDialogResult)value);
		}
		void IObserver<object>.OnError(Exception error)
		{
			// Errors and completion pass straight through, which ends the Subject for all
			// subscribers.
			_result.OnError(error);
		}
		void IObserver<object>.OnCompleted()
		{
			_result.OnCompleted();
		}
	}
	
}
