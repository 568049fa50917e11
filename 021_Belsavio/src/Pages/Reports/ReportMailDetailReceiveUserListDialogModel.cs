/*
 * Holds the recipient array shown by the dialog. Setting ReceiveUsers goes through
 * BindableBase.SetProperty, and the dialog watches for that notification by property name.
 */
using System.ComponentModel;
using GeneratedCommon.Data;

namespace Belsavio.Pages.Reports
{
    /// <summary>
    /// レポートメール詳細受信者一覧ダイアログのモデルです。
    /// </summary>
    public class ReportMailDetailReceiveUserListDialogModel : BindableBase
    {
        private ReportMailDetailReceiveUserListDialogModel.NotifyRecord _value;
        private static readonly PropertyChangedEventArgs ReceiveUsersProperty = new PropertyChangedEventArgs( nameof( ReceiveUsers ) );
        /// <summary>
        /// The backing field sits inside a NotifyRecord struct and is passed by ref, so SetProperty
        /// writes it in place. One static event-args instance is reused for every notification.
        /// </summary>
        public ReportMailAddressSelectionContentModel[] ReceiveUsers { get { return this._value.ReceiveUsers; } set { SetProperty( ref this._value.ReceiveUsers, value, ReceiveUsersProperty ); } }
        private struct NotifyRecord
        {
            public ReportMailAddressSelectionContentModel[] ReceiveUsers;
        }
        public ReportMailDetailReceiveUserListDialogModel( ReportMailAddressSelectionContentModel[] receiveUsers ) { this.ReceiveUsers = receiveUsers; }
    }
}
