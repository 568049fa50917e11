/*
 * A bindable model for a confirmation dialog that keeps a title, a description format and a
 * remaining time, and raises a change notification through SetProperty when one of them changes.
 * When it is first attached, it hands AddIntervalUpdate a callback and a one-second interval; the
 * callback copies the boost's RemainderTime into its own property. Bound views therefore follow
 * the boost's countdown even though the boost itself raises no notifications here.
 */
using System;
using System.ComponentModel;
using GeneratedCommon;
using GeneratedCommon.RtsClient;
using I2.Loc;
using Belsavio.DataModels;
using WelneLio.ComponentModel;
using UnityEngine;

namespace Belsavio
{
    public class BarrierOverrideConfirmationDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// All three bindable values live in this one struct field, and the property setters pass
        /// its members by reference to SetProperty.
        /// </summary>
        private BarrierOverrideConfirmationDialogModel.NotifyRecord _value;
        private readonly IBoost _boost;

        public BarrierOverrideConfirmationDialogModel(string title, string descriptionFormat, IBoost newBoost)
        {
            this.Title = title;
            this.DescriptionFormat = descriptionFormat;
            this._boost = newBoost;
        }

        /// <summary>
        /// The event-args objects are cached once per type, so raising a notification allocates
        /// nothing new. Each name must match its property's name.
        /// </summary>
        private static readonly PropertyChangedEventArgs TitleProperty = new PropertyChangedEventArgs("Title");
        private static readonly PropertyChangedEventArgs DescriptionFormatProperty = new PropertyChangedEventArgs("DescriptionFormat");
        private static readonly PropertyChangedEventArgs RemainderTimeProperty = new PropertyChangedEventArgs("RemainderTime");

        public string Title
        {
            get
            {
                return this._value.Title;
            }
            set
            {
                base.SetProperty<string>(ref this._value.Title, value, BarrierOverrideConfirmationDialogModel.TitleProperty);
            }
        }

        public string DescriptionFormat
        {
            get
            {
                return this._value.DescriptionFormat;
            }
            set
            {
                base.SetProperty<string>(ref this._value.DescriptionFormat, value, BarrierOverrideConfirmationDialogModel.DescriptionFormatProperty);
            }
        }

        public TimeSpan RemainderTime
        {
            get
            {
                return this._value.RemainderTime;
            }
            set
            {
                base.SetProperty<TimeSpan>(ref this._value.RemainderTime, value, BarrierOverrideConfirmationDialogModel.RemainderTimeProperty);
            }
        }

        /// <summary>
        /// The base call comes first. The polling is registered only on the first attach, so the
        /// boost is not read before then.
        /// </summary>
        protected override void OnFirstAttaching()
        {
            base.OnFirstAttaching();
            this.AddIntervalUpdate(new Action(() =>
            {
                // The value is a copy of the boost's current remaining time, and SetProperty is
                // given the old value to compare against.
                this.RemainderTime = this._boost.RemainderTime;
            }), TimeSpan.FromSeconds(1.0));
        }

        /// <summary>
        /// A plain holder for the backing values. It is a struct so that its fields can be passed
        /// to SetProperty with ref.
        /// </summary>
        private struct NotifyRecord
        {
            public string Title;
            public string DescriptionFormat;
            public TimeSpan RemainderTime;
        }
    }
}
