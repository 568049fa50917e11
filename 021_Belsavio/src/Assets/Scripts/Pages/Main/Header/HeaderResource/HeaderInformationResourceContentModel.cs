/*
 * Keeps the display strings for one resource row of the information dialog up to date. On first
 * attach it reads the recoverable value for its resource type from the repository and sets the
 * localized hourly labels. It then registers Update to run every second. Each run recomputes the
 * current amount, the capacity, the hourly increment and, for Food only, the hourly decrement as
 * formatted text. Because the property setters are private, only this model changes the values,
 * and each change raises a notification for a bound view.
 */
#nullable enable

using Assets.Scripts.Pages.Main.Header.HeaderResource;
using I2.Loc;
using WelneLio;
using WelneLio.ComponentModel;
using Belsavio.DataModels;
using System;
using UnityEngine;

namespace Assets.Scripts.Pages.Main.Header.HeaderResource
{
    public class HeaderInformationResourceContentModel : DisposeOnDetachingBindableBase
    {
        ICurrentRepository _repository;
        ResourceType _resourceType;
        /// <summary>
        /// Assigned only in OnFirstAttaching; before that it holds null despite the initializer, so
        /// Update must not run before the first attach.
        /// </summary>
        RecoverableValue _resource = null!;

        #region private fields
        string? _currentText;
        string? _capacityText;
        string? _decrementText;
        string? _incrementText;
        string? _incrementLabel;
        string? _decrementLabel;

        #endregion

        public HeaderInformationResourceContentModel(ResourceType resourceType, ICurrentRepository repository)
        {
            _resourceType = resourceType;
            _repository = repository;
        }

        #region init & uninit
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();

            // The value is looked up once, when the model is first attached, and reused by every
            // later Update tick.
            _resource = _repository.GetRecoverableValue(new ParameterCode(_resourceType));

            InitializeLabel();

            // The interval is registered only after _resource is assigned, which keeps Update from
            // reading an unset value.
            AddIntervalUpdate(Update, TimeSpan.FromSeconds(1));
        }
        #endregion

        string HourlyLabel => ScriptLocalization.TermDefinition_HeaderInformationResourceContent.HourlyLabel;

        void InitializeLabel()
        {
            IncrementLabel = HourlyLabel;

            // Only Food tracks a decrement, so for every other type DecrementLabel stays null.
            if (HasDecrementStatus())
            {
                DecrementLabel = HourlyLabel;
            }
        }

        bool HasDecrementStatus()
        {
            return _resourceType == ResourceType.Food;
        }

        void Update()
        {
            // The elapsed span passed to GetCurrent is read from the Food parameter's entry
            // whatever _resourceType is, so every row computes its current amount against that
            // same span.
            CurrentText = _resource.GetCurrent(_repository.GetResources(ParameterCode.Food).ElapsedTimeSpan).ToSeparateString();
            // The "/" prefix lets the view place capacity straight after the current amount,
            // giving text such as "1,200" followed by "/5,000".
            CapacityText = "/" + _resource.Capacity.Value.ToSeparateString();
            // A missing hourly increment is shown as 0 rather than as empty text.
            IncrementText = (_resource.HourlyIncrement ?? 0).ToSeparateString();

            if (HasDecrementStatus())
            {
                DecrementText = (_resource.HourlyDecrement ?? 0).ToSeparateString();
            }
        }

        public string? CurrentText
        {
            get { return _currentText; }
            private set { SetProperty(ref _currentText, value); }
        }

        public string? CapacityText
        {
            get { return _capacityText; }
            private set { SetProperty(ref _capacityText, value); }
        }

        public string? DecrementText
        {
            get { return _decrementText; }
            private set { SetProperty(ref _decrementText, value); }
        }

        public string? IncrementText
        {
            get { return _incrementText; }
            private set { SetProperty(ref _incrementText, value); }
        }

        public string? IncrementLabel
        {
            get { return _incrementLabel; }
            private set { SetProperty(ref _incrementLabel, value); }
        }

        public string? DecrementLabel
        {
            get { return _decrementLabel; }
            private set { SetProperty(ref _decrementLabel, value); }
        }
    }
}
