/*
 * View model behind the building grade dialog, built around one BuildingOutline, a related-job
 * item and a repository of buildings. Most properties are read directly from the current Outline.
 * Only ConstructionCount and IsDeleted are stored, in a small record, and announced through
 * SetProperty. Outline notifications either swap in a new Outline, followed by announcements of
 * the derived properties, or mark the building deleted. Job notifications announce JobContentModel
 * and recount construction. All subscriptions are held in Disposables.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Belsavio.DataModels;
using Belsavio.Models;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using UnityEngine;

namespace Belsavio.Pages.City
{
    public class CityBuildingGradeListDialogModel : DisposeOnDetachingBindableBase
    {
        /// <summary>
        /// Result of the dialog: Delete means the user confirmed demolition, and None is the zero
        /// value.
        /// </summary>
        public enum MenuType
        {
            None = 0,
            Delete = 1,
        }

        /// <summary>
        /// Storage for the two settable properties. SetProperty receives a ref to each field inside
        /// _value, so it updates the stored record in place.
        /// </summary>
        private struct NotifyRecord
        {
            public string ConstructionCount;
            public bool IsDeleted;
        }

        private NotifyRecord _value;
        /// <summary>
        /// Event arguments created once and reused for every change of these two properties.
        /// </summary>
        private static readonly PropertyChangedEventArgs ConstructionCountProperty = new PropertyChangedEventArgs("ConstructionCount");
        private static readonly PropertyChangedEventArgs IsDeletedProperty = new PropertyChangedEventArgs("IsDeleted");
        private readonly INotifyItemChangedItem<JobContentModel> _relatedJob;
        private readonly RequiredRepository _requiredRepository;
        private CityBuildingGradeListContentModel[] _gradedAbilityContents;

        public CityBuildingGradeListDialogModel(BuildingOutline outline, INotifyItemChangedItem<JobContentModel> relatedJob, RequiredRepository requiredRepository)
        {
            this.Outline = outline;
            this._relatedJob = relatedJob;
            this._requiredRepository = requiredRepository;
            // Outline changes go through OnChanged. A job change re-announces JobContentModel and
            // recomputes the count. The count is also computed once in the constructor so that it
            // has a value before any notification.
            Disposables.Add(outline.Changed.Subscribe(r => this.OnChanged(r)));
            Disposables.Add(_relatedJob.Changed.Subscribe(_ =>
            {
                this.OnPropertyChanged(nameof(JobContentModel));
                UpdateConstructionCount();
            }));
            UpdateConstructionCount();
        }

        public string ConstructionCount
        {
            get { return this._value.ConstructionCount; }
            set
            {
                SetProperty(ref this._value.ConstructionCount, value, ConstructionCountProperty);
            }
        }

        public bool IsDeleted
        {
            get { return this._value.IsDeleted; }
            set
            {
                SetProperty(ref this._value.IsDeleted, value, IsDeletedProperty);
            }
        }

        public string Name
        {
            get { return Outline.BuildingMaster.Name; }
        }

        public string AssetName
        {
            // A three-digit master id followed by a two-digit image id, both zero-padded: MasterId
            // 7 and ImageId 2 give "00702".
            get { return string.Format("{0:D3}{1:D2}", Outline.MasterId, Outline.ImageId); }
        }

        public string Description
        {
            get { return Outline.BuildingMaster.Description; }
        }

        public bool IsMax
        {
            get { return Outline.GradeInfo.IsMax; }
        }

        public int Grade
        {
            get { return Outline.Grade; }
        }

        public AbilityContentModel[] AbilityContents
        {
            get
            {
                // Null for an unbuilt grade 0. Otherwise, the current grade's master is mapped to
                // one AbilityContentModel per ability display, and a fresh array is built on every
                // read.
                if (Outline.Grade == 0) return null;
                return Outline.BuildingMaster.GetGradeMaster(Math.Max(1, Grade)).GetAbilityDisplays().Select(
                        ability => new AbilityContentModel(ability))
                    .ToArray();
            }
        }

        public BuildingMasterType BuildingType
        {
            get { return Outline.BuildingMaster.Discriminator; }
        }


        /// <summary>
        /// Built on first read and reused afterwards. Later outline changes update the existing
        /// rows through Invalidate instead of rebuilding them.
        /// </summary>
        public CityBuildingGradeListContentModel[] GradedAbilityContents
                    => _gradedAbilityContents ?? (_gradedAbilityContents = ToCityBuildingGradeContentModel().ToArray());


        public CityBuildingGradeListContentModel[] GradedAmenityContents { get; private set; }

        public bool CanDelete
        {
            // A grade 0 building can never be deleted, whatever the master allows.
            get { return Outline.Grade > 0 && Outline.BuildingMaster.CanDelete; }
        }

        public JobContentModel JobContentModel
        {
            get
            {
                return  _relatedJob.Item;
            }
        }

        public BuildingOutline Outline { get; private set; }

        #region 通知受信

        /// <summary>
        /// Add and Update adopt the item from the notification. Delete sets IsDeleted and returns
        /// without further announcements. Replace looks up the building with the same PlaceId in
        /// the full list and returns silently if there is none. Any other action throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void OnChanged(IInventoryItemChangedArg<BuildingOutline> args)
        {
            switch (args.Action)
            {
                case InventoryItemChangedAction.Add:
                case InventoryItemChangedAction.Update:
                    Outline = args.Item;
                    break;

                case InventoryItemChangedAction.Delete:
                    IsDeleted = true;
                    return;

                case InventoryItemChangedAction.Replace:
                {
                    var building =
                        args.AllItems.FirstOrDefault(item => item.PlaceId == Outline.PlaceId);
                    if (building == null) return;

                    Outline = building;

                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // CanDelete, IsMax, Grade and AbilityContents are announced, IsMax before Grade as
            // the view's Grade colour reads it; views bound to Name do not refresh here.
            foreach (var gradedAbilityContent in GradedAbilityContents)
            {
                // Each cached row is told the new current grade.
                gradedAbilityContent.Invalidate(Grade);
            }

            OnPropertyChanged(nameof(CanDelete));
            OnPropertyChanged(nameof(IsMax));
            OnPropertyChanged(nameof(Grade));
            OnPropertyChanged(nameof(AbilityContents));
        }

        #endregion

        private System.Collections.Generic.IEnumerable<CityBuildingGradeListContentModel> ToCityBuildingGradeContentModel()
        {
            // Rows are numbered from 1 in the master's grade order, and each grade's displays are
            // requested with the previous grade, or null for the first. With three grades the rows
            // are numbered 1, 2 and 3, and row 2 passes grade 1 as its previous grade. Every row
            // receives the Grade that is current when ToArray enumerates the sequence.
            var i = 1;

            BuildingGradeMaster prevGrade = null;
            foreach (var grade in Outline.BuildingMaster.Grades)
            {
                yield return new CityBuildingGradeListContentModel(Grade, grade.GetAbilityDisplays(prevGrade), i);
                i++;

                prevGrade = grade;
            }
        }

        private void UpdateConstructionCount()
        {
            // Counts the repository buildings that share this master id and pairs that count with
            // the master's limit, or with the localised no-limit text. Two built with a limit of 5
            // gives "2/5".
            var constructionCount = _requiredRepository.Buildings.GetBuildings().Where(x => x.MasterId == Outline.MasterId).Count();
            var max =  Outline.BuildingMaster.MaxConstruction.HasValue ? Outline.BuildingMaster.MaxConstruction.Value.ToString() : global::I2.Loc.ScriptLocalization.TermDefinition_Common.Nolimitation;
            ConstructionCount = $"{constructionCount}/{max}";
        }
    }
}
