/*
 * A row for one system gift. It shows the reward thumbnail, the name with quantity, the message
 * and a countdown, and forwards Receive clicks through _Click. SetData checks the type and pushes
 * Reward and Message. It then starts a one-second updater tied to the data context, which
 * refreshes the remaining time and disables Receive once the gift has expired.
 */
using WelneLio.UI.Controls;
using WelneLio;
using GeneratedCommon.Tasks;
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Belsavio.Models;
using System.Threading;
using System.ComponentModel;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using Belsavio.DataModels;

namespace Belsavio.Pages.Others
{
    [DataContextType(typeof(OthersSystemGiftContentModel))]
    public class OthersSystemGiftContent : WelneLio.UI.Controls.CommonView, IDataContextType
    {
        #region Serialize Field

        [SerializeField] Text _nameText;
        [SerializeField] Text _dateText;
        [SerializeField] Text _messageText;
        [SerializeField] ContentControl _thumbnailContent;
        [SerializeField] CommonButton _receiveButton;

        #endregion

        #region Binding Properties

        /// <summary>
        /// The reward becomes the thumbnail's data context. The quantity suffix is added only above
        /// 1; for example, quantity 3 gives the display name, then " x ", then 3 formatted by
        /// ToSeparateString, while quantity 1 shows just the name.
        /// </summary>
        [BindingProperty("Reward")]
        public RewardPlan Reward
        {
            set
            {
                _thumbnailContent.DataContext = value;
                _nameText.text = value.GetDisplayName();
                if (value.Quantity > 1)
                    _nameText.text += " x " + value.Quantity.ToSeparateString();
            }
        }

        [BindingProperty(nameof(Message))]
        public string Message
        {
            set
            {
                _messageText.text = value;
            }
        }

        #endregion

        #region override Methods

        /// <summary>
        /// This subscription is made once at initialization, not per data context, so one click
        /// handler serves every gift shown in this row. Each click emits this row.
        /// </summary>
        protected override void OnInitialized(CancellationToken ct)
        {
            _receiveButton.Label = ScriptLocalization.TermDefinition_Common.Receive;
            _receiveButton.Click
                          .Subscribe(_ => this._Click.OnNext(this));
        }

        /// <summary>
        /// Runs once per data context; the one-second timer runs straight away through isUpdatingFirst: true,
        /// so the time shows without waiting a second.
        /// </summary>
        void OnDataInitialized(OthersSystemGiftContentModel data)
        {
            // The closure reads data.RemainderTime on every tick, and that value comes straight
            // from the gift, so the text follows the gift's own time.
            base.AddIntervalUpdateForDataContext(() =>
            {
                this.UpdateRemainderTime(data.RemainderTime);
            }, TimeSpan.FromSeconds(1), isUpdatingFirst: true);
        }

        #endregion

        #region Updaters

        /// <summary>
        /// Only negative ticks count as expired. For example, TimeSpan.Zero still enables Receive
        /// and shows the time-left format, which matches the model's IsExpired rule.
        /// </summary>
        public void UpdateRemainderTime(TimeSpan remainderTime)
        {
            var isExpired = remainderTime.Ticks < 0L;
            _receiveButton.Interactable = !isExpired;
            _dateText.text = isExpired
                ? ScriptLocalization.TermDefinition_OthersSystemGiftContent.Expired
                : string.Format(ScriptLocalization.TermDefinition_OthersSystemGiftContent.TimeLeftFormat, remainderTime.FormatMinimal());
        }

        public OthersSystemGiftContentModel ViewModel { get { return (OthersSystemGiftContentModel)DataContext; } }

        #endregion

        #region Data Context

        Type IDataContextType.DataContextType => typeof(OthersSystemGiftContentModel);

        /// <summary>
        /// A null source is ignored. A model of the wrong type throws InvalidCastException before
        /// base.SetData runs, and base.SetData runs before the typed SetData.
        /// </summary>
        protected override void SetData(object source)
        {
            if (source == null || this == null)
                return;

            var data = source as OthersSystemGiftContentModel;
            if (data == null)
                throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.Others.OthersSystemGiftContentModel");

            base.SetData(source);
            SetData(data);
        }

        /// <summary>
        /// Reward and Message are set before the timer starts, so the first immediate tick updates
        /// a row that is already filled in.
        /// </summary>
        void SetData(OthersSystemGiftContentModel data)
        {
            this.Reward = data.Reward;
            this.Message = data.Message;
            OnDataInitialized(data);
        }

        /// <summary>
        /// Only Reward and Message notifications refresh the row; the countdown relies on the timer
        /// instead.
        /// </summary>
        protected override void SourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var data = DataContext as OthersSystemGiftContentModel;
            if (data == null)
                return;

            if (e.PropertyName == nameof(Reward))
                this.Reward = data.Reward;
            if (e.PropertyName == nameof(Message))
                this.Message = data.Message;
        }

        #endregion
    }
}
