/*
 * Draws the connector line between two ability tree nodes and shows whether it is active. It sizes
 * and rotates its RectTransform to span the model's From and To points, then follows the model's
 * Activity item to set a fill slider and a glow. On start it binds once if a model is already
 * present, and again on each data context change. SetBindingThis does the geometry and subscribes
 * to Activity. SetNodeActivity cancels any fill animation still running before it applies the new
 * state. The NewlyActive state plays a 500 ms fill and turns the glow on when that animation
 * succeeds; _prevNodeActivity is the state these calls share.
 */
using System;
using WelneLio;
using UnityEngine;
using System.Reactive.Linq;
using UnityEngine.UI;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.Inventories;
using WelneLio.UI.Controls;
using Object = UnityEngine.Object;
using WelneLio.Timeline;
using System.Threading;
using GeneratedCommon.Tasks;
using System.Threading.Tasks;

namespace Belsavio
{
	/// <summary>
	/// AbilityTreeNodeLineContent
	/// </summary>
	[DataContextType(typeof(AbilityTreeNodeLineContentModel))]
	public class AbilityTreeNodeLineContent : CommonView, IDataContextType
	{
	
		/// <summary>
		/// The _rect transform
		/// </summary>
		[SerializeField]
		private RectTransform _rectTransform;
		/// <summary>
		/// The _line glow animator
		/// </summary>
		[SerializeField]
		private Animator _lineGlowAnimator;
		/// <summary>
		/// The _line slider
		/// </summary>
		[SerializeField]
		private Slider _lineSlider;
	
		/// <summary>
		/// Source for the fill animation that is currently running, or null when none runs;
		/// CancelPrevious cancels it and clears it.
		/// </summary>
		private System.Threading.CancellationTokenSource _prevNodeActivity = null;
	
		Type IDataContextType.DataContextType
		{
			get { return typeof(AbilityTreeNodeLineContentModel); }
		}
		
		/// <summary>
		/// Gets the ViewModel.
		/// </summary>
		public AbilityTreeNodeLineContentModel ViewModel
		{
			get { return (AbilityTreeNodeLineContentModel) DataContext; }
		}

		private void OnStart()
		{
// Rebinds for each new data context; a null model is skipped, so the line keeps its last geometry.
DataContextChanged.Subscribe(dc => 
			{
				
				if (ViewModel == null)
					return;
					
				// Update init values
				SetBindingThis(ViewModel);
			});
SourcePropertyChangedEvent.Subscribe(value => {
				switch (value.EventArgs.PropertyName)
				{
					case "From":
					break;
					case "To":
					break;
					case "Activity":
					break;
				}
			});
			// Binds a model that is already set when Start runs.
			if (ViewModel != null)
			{
				// Update init values
				SetBindingThis(ViewModel);
			}
		}

		protected override void StartInternal()
		{
			base.StartInternal();
			OnStart();
		}
		
		private void SetBindingThis(AbilityTreeNodeLineContentModel value)
		{
            // Example: with points (0,0,0) and (0,100,0), dist is 100 and the rect becomes 20 wide
            // and 100 tall; dir is (0,-1,0), so the rect's up axis is turned to point from To back
            // toward From.
            var start = value.From.ToVector3();
            var end = value.To.ToVector3();
            var dist = Vector3.Distance(start, end);
            _rectTransform.sizeDelta = new Vector2(20, dist);
            var dir = (start - end).normalized;
            _rectTransform.localRotation = Quaternion.FromToRotation(Vector3.up, dir);

            if (!_lineSlider.gameObject.activeSelf)
                _lineSlider.gameObject.SetActive(true);

            // The subscription is added to DataContextDisposables so it is released with the data
            // context; every activity change goes through SetNodeActivity.
            DataContextDisposables.Add(value.Activity.SubscribeItemChanged(x => SetNodeActivity(x, CancelOnUnsubscribed)));
        }

        private void SetNodeActivity(NodeActivity value, CancellationToken ct)
        {
            // Cancelling first keeps an older fill from writing the slider after a newer state has
            // been applied.
            CancelPrevious();

            switch (value)
            {
                case NodeActivity.Inactive:
                    {
                        _lineSlider.value = 0;
                        _lineGlowAnimator.gameObject.SetActive(false);
                        break;
                    }
                case NodeActivity.NewlyActive:
                    {
                        // The new source is derived from ct and stored, so that a later state
                        // change can stop this animation through CancelPrevious.
                        _prevNodeActivity = ct.ToCancellationTokenSourceOneWay();
                        // Runs a 500 ms fill from 0 to 1 and turns the glow on only when it
                        // succeeds; ContinueWith clears the stored source whatever the outcome,
                        // and FireAndForget lets this method return at once.
                        PlaySliderAnimationAsync(500, _prevNodeActivity.Token)
                            .OnSuccess(() => _lineGlowAnimator.gameObject.SetActive(true), gameObject)
                            .ContinueWith(_ => CancelPrevious())
                            .FireAndForget();
                        break;
                    }
                case NodeActivity.Active:
                    {
                        _lineSlider.value = 1;
                        _lineGlowAnimator.gameObject.SetActive(true);
                        break;
                    }
            }
        }

        private void CancelPrevious()
        {
            // The null check makes extra calls do nothing when no animation is stored.
            if (_prevNodeActivity != null)
            {
                _prevNodeActivity.Cancel();
                _prevNodeActivity = null;
            }
        }

        private Task PlaySliderAnimationAsync(int duration, CancellationToken ct)
        {
            // Each animation tick copies anim.Value into the slider, moving it from 0 to 1 over
            // the given milliseconds.
            var anim = new FloatAnimation()
            {
                Duration = new Duration(duration),
                From = 0f,
                To = 1f,
            };
            return anim.StartAsync(() =>
            {
                // Unity's != null also returns false for a destroyed slider, so ticks after
                // teardown write nothing.
                if (_lineSlider != null)
                    _lineSlider.value = anim.Value;
            },
            ct);
        }
	}
}
