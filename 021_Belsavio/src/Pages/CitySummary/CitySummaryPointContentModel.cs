/*
 * Holds the three point balances shown on the city summary card, each read from
 * ICurrentRepository.GetPointItem when the model is constructed. The values are stored together in
 * one NotifyRecord struct field. Each property setter passes a ref to its slot in that struct,
 * along with a shared, pre-built PropertyChangedEventArgs, to the base class's SetProperty.
 */
using Belsavio.DataModels;
using WelneLio.ComponentModel;

namespace Belsavio.Pages.CitySummary
{
    public class CitySummaryPointContentModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// The constructor assigns through the properties rather than writing _value directly, so
        /// even the initial values go through SetProperty.
        /// </summary>
        public CitySummaryPointContentModel(ICurrentRepository repository)
        {
            ChargeCoin = repository.GetPointItem(ParameterCode.ChargeCoin);
            Loyalty = repository.GetPointItem(ParameterCode.Loyalty);
            DarkCrystal = repository.GetPointItem(ParameterCode.DarkCrystal);
        }

        /// <summary>
        /// 射出属性をまとめて保持する
        /// </summary>
        private struct NotifyRecord
        {
            /// <summary>
            /// These three slots are the only storage behind the public properties; the getters
            /// read them directly.
            /// </summary>
            public ParameterIndexedValue ChargeCoin;
            public ParameterIndexedValue Loyalty;
            public ParameterIndexedValue DarkCrystal;
        }

        /// <summary>
        /// This must stay a field and not become a property. Taking ref _value.ChargeCoin is only
        /// allowed through a field, because a property getter would hand back a copy of the struct.
        /// </summary>
        private NotifyRecord _value;

        /// <summary>
        /// 全プロパティの変更を通知するためのインスタンスを事前に作成しておく。
        /// 次の例のように、ループの中でプロパティの変更を通知すると、
        /// GCを大量に発生させてしまうため、ループの外でインスタンスを定義する。
        /// 
        /// <code>
        /// while(0 &lt;ループ条件&gt; ){
        ///     OnPropertyChanged(new PropertyChangedEventArgs(
        ///         nameof(PropertyName)));
        /// }
        /// </code>
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs ChargeCoinProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(ChargeCoin));

        public ParameterIndexedValue ChargeCoin
        {
            get { return _value.ChargeCoin; }
            set { SetProperty(ref _value.ChargeCoin, value, ChargeCoinProperty); }
        }

        /// <summary>
        /// 全プロパティの変更を通知するためのインスタンスを事前に作成しておく。
        /// 次の例のように、ループの中でプロパティの変更を通知すると、
        /// GCを大量に発生させてしまうため、ループの外でインスタンスを定義する。
        /// 
        /// <code>
        /// while(0 &lt;ループ条件&gt; ){
        ///     OnPropertyChanged(new PropertyChangedEventArgs(
        ///         nameof(PropertyName)));
        /// }
        /// </code>
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs LoyaltyProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(Loyalty));

        public ParameterIndexedValue Loyalty
        {
            get { return _value.Loyalty; }
            set { SetProperty(ref _value.Loyalty, value, LoyaltyProperty); }
        }

        /// <summary>
        /// 全プロパティの変更を通知するためのインスタンスを事前に作成しておく。
        /// 次の例のように、ループの中でプロパティの変更を通知すると、
        /// GCを大量に発生させてしまうため、ループの外でインスタンスを定義する。
        /// 
        /// <code>
        /// while(0 &lt;ループ条件&gt; ){
        ///     OnPropertyChanged(new PropertyChangedEventArgs(
        ///         nameof(PropertyName)));
        /// }
        /// </code>
        /// </summary>
        private static readonly System.ComponentModel.PropertyChangedEventArgs DarkCrystalProperty = new System.ComponentModel.PropertyChangedEventArgs(nameof(DarkCrystal));

        public ParameterIndexedValue DarkCrystal
        {
            get { return _value.DarkCrystal; }
            set { SetProperty(ref _value.DarkCrystal, value, DarkCrystalProperty); }
        }

    }
}
