/*
 * View-model for one capture job in the prison list, built from an inventory holder whose Job is
 * cast to JobCapturing. The constructor branches on whether the captured valiant is a dummy. A
 * real valiant gets a hero thumbnail, the user's display name and a User reference. A dummy gets a
 * system thumbnail and a fixed localized name, and User stays null. Level and execution type are
 * copied in both cases. Values live in one NotifyRecord struct, and each setter goes through
 * SetProperty with a cached event-args instance.
 */
using System.ComponentModel;
using Belsavio.DataModels;
using Belsavio.ResourceModel;
using Belsavio.Views.Hero;
using Belsavio.Views.Thumbnail;
using WelneLio.Inventories;

namespace Belsavio.Pages.Prison
{
    public class CapturedValiantContentModel : Belsavio.Models.JobContentModelBase
    {
        #region Constructors

        public CapturedValiantContentModel(InventoryItemHolder<Job> job)
            : base(job)
        {
            // A job that is not a JobCapturing throws an invalid-cast exception here;
            // PrisonPageModel only passes jobs from the prison's CapturingJobs collection.
            var capturingJob = (JobCapturing)Job;
            var value = capturingJob.Valiant;
            // IsDummy is set first because it decides which branch below fills the thumbnail, name
            // and user.
            IsDummy = value.IsDummy;

            // 架空以外
            if (!IsDummy)
            {
                CapturedValiantThumbnail = new HeroThumbnailContentModel(value.ValiantInfo, value.User, false, true);
                Name = value.User.GetDisplayName();
                User = value.User;
            }
            // 架空
            else
            {
                CapturedValiantThumbnail = new SystemThumbnailContentModel(AssetManagerExtensions.SystemThumbnailName.DummyValiant);
                Name = I2.Loc.ScriptLocalization.TermDefinition_PrisonPage.DummyValiant;
            }
            // Level and execution type are taken for dummies too, so the list can show both kinds
            // the same way.
            ValiantLevel = value.Level;
            ExecutionType = capturingJob.ExecutionType;
        }

        #endregion

        #region NotifyPropertyChanged

        /// <summary>
        /// Backing fields are grouped in a struct held in the field _value; the setters can pass
        /// ref _value.X because _value is a field and not a property.
        /// </summary>
        private struct NotifyRecord
        {
            public bool IsDummy;
            public object CapturedValiantThumbnail;
            public string Name;
            public int ValiantLevel;
            public CapturedValiantExecutionType ExecutionType;
        }

        private NotifyRecord _value;

        /// <summary>
        /// Each event-args instance is created once per type and reused for every change
        /// notification of that property.
        /// </summary>
        private static readonly PropertyChangedEventArgs IsDummyProperty = new PropertyChangedEventArgs(nameof(IsDummy));
        private static readonly PropertyChangedEventArgs CapturedValiantThumbnailProperty = new PropertyChangedEventArgs(nameof(CapturedValiantThumbnail));
        private static readonly PropertyChangedEventArgs NameProperty = new PropertyChangedEventArgs(nameof(Name));
        private static readonly PropertyChangedEventArgs ValiantLevelProperty = new PropertyChangedEventArgs(nameof(ValiantLevel));
        private static readonly PropertyChangedEventArgs ExecutionTypeProperty = new PropertyChangedEventArgs(nameof(ExecutionType));

        #endregion

        #region Properties

        public bool IsDummy
        {
            get { return _value.IsDummy; }
            set { SetProperty(ref _value.IsDummy, value, IsDummyProperty); }
        }

        /// <summary>
        /// キャプチャした勇者
        /// </summary>
        public object CapturedValiantThumbnail
        {
            // Typed as object because it holds either a HeroThumbnailContentModel or a
            // SystemThumbnailContentModel, depending on IsDummy.
            get { return _value.CapturedValiantThumbnail; }
            set { SetProperty(ref _value.CapturedValiantThumbnail, value, CapturedValiantThumbnailProperty); }
        }

        /// <summary>
        /// 名前
        /// </summary>
        public string Name
        {
            get { return _value.Name; }
            set { SetProperty(ref _value.Name, value, NameProperty); }
        }

        /// <summary>
        /// レベル
        /// </summary>
        public int ValiantLevel
        {
            get { return _value.ValiantLevel; }
            set { SetProperty(ref _value.ValiantLevel, value, ValiantLevelProperty); }
        }

        /// <summary>
        /// 捕獲勇者の仕分け先
        /// </summary>
        public CapturedValiantExecutionType ExecutionType
        {
            get { return _value.ExecutionType; }
            set { SetProperty(ref _value.ExecutionType, value, ExecutionTypeProperty); }
        }

        /// <summary>
        /// ジョブID
        /// </summary>
        public int JobId
            => Job.Id;

        /// <summary>
        /// ユーザ
        /// </summary>
        public IUser User   { get; private set; }

        #endregion
    }
}
