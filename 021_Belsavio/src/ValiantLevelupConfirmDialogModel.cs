/*
 * Builds the summary shown after a valiant levels up: old and new level, power, max-level state
 * and per-tree skill point gains. The constructor takes the current valiant through the
 * repository's learner and creates a valiant at the previous level with CreateDummyValiant. It
 * then fills each bindable property once by comparing the two valiants. Skill rows come from the
 * repository's trees, one per tree, built by ToSkillContentModels and collected into an indexed
 * array. The repository must be stored before anything else, since Valiant and the row builder
 * both read through it.
 */
using UniRx;
using System.Collections.Generic;
using System.Linq;
using WelneLio;
using WelneLio.ComponentModel;
using WelneLio.Inventories;
using Belsavio.DataModels;

namespace Belsavio
{
    public class ValiantLevelupConfirmDialogModel : DisposeOnDetachingBindableBase
    {
        struct NotifyRecord
        {
            public int ValiantImageId;
            public string ValiantName;
            public int PrevLevel;
            public int CurrentLevel;
            public bool IsMaxLevel;
            public int CurrentPower;
            public int GainedPower;
            public ValiantLevelupSummaryContentModel[] SkillContents;
        }

        /// <summary>
        /// Holds every bound value; SetProperty writes these fields by reference and raises the
        /// matching change event.
        /// </summary>
        NotifyRecord _value;

        public ValiantLevelupConfirmDialogModel(int prevLevel, AbilityLearningRepository abilityLearning)
        {
            // Must come first: Learner and Valiant read through _abilityLearning, so every line
            // below depends on it.
            _abilityLearning = abilityLearning;
            
            var valiant = Valiant.Item;
            // A valiant built by CreateDummyValiant at prevLevel; its Level, Power and level
            // entries are what the dialog compares against.
            _prevValiant = valiant.CreateDummyValiant(prevLevel);
            
            ValiantImageId = valiant.ImageId;
            ValiantName = valiant.Name;
            // Read back from the created valiant rather than taken straight from the argument.
            PrevLevel = _prevValiant.Level;
            CurrentLevel = valiant.Level;
            // True at or above MaxLevel, e.g. level 50 with a MaxLevel of 50.
            IsMaxLevel = CurrentLevel >= valiant.MaxLevel;
            CurrentPower = valiant.Power;
            // E.g. a current power of 1500 and a previous power of 1200 give 300; the result is
            // negative if the previous power was higher.
            GainedPower = CurrentPower - _prevValiant.Power;
            // Collecting the lazy Select into an array runs it once here, so the rows are not
            // rebuilt when the valiant changes later.
            SkillContents = ToSkillContentModels().ToIndexedArray();
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs ValiantImageIdProperty = new System.ComponentModel.PropertyChangedEventArgs("ValiantImageId");
        public int ValiantImageId
        {
            get { return _value.ValiantImageId; }
            set { SetProperty(ref _value.ValiantImageId, value, ValiantImageIdProperty); }
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs ValiantNameProperty = new System.ComponentModel.PropertyChangedEventArgs("ValiantName");
        public string ValiantName
        {
            get { return _value.ValiantName; }
            set { SetProperty(ref _value.ValiantName, value, ValiantNameProperty); }
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs PrevLevelProperty = new System.ComponentModel.PropertyChangedEventArgs("PrevLevel");
        public int PrevLevel
        {
            get { return _value.PrevLevel; }
            set { SetProperty(ref _value.PrevLevel, value, PrevLevelProperty); }
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs CurrentLevelProperty = new System.ComponentModel.PropertyChangedEventArgs("CurrentLevel");
        public int CurrentLevel
        {
            get { return _value.CurrentLevel; }
            set { SetProperty(ref _value.CurrentLevel, value, CurrentLevelProperty); }
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs IsMaxLevelProperty = new System.ComponentModel.PropertyChangedEventArgs("IsMaxLevel");
        public bool IsMaxLevel
        {
            get { return _value.IsMaxLevel; }
            set { SetProperty(ref _value.IsMaxLevel, value, IsMaxLevelProperty); }
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs CurrentPowerProperty = new System.ComponentModel.PropertyChangedEventArgs("CurrentPower");
        public int CurrentPower
        {
            get { return _value.CurrentPower; }
            set { SetProperty(ref _value.CurrentPower, value, CurrentPowerProperty); }
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs GainedPowerProperty = new System.ComponentModel.PropertyChangedEventArgs("GainedPower");
        public int GainedPower
        {
            get { return _value.GainedPower; }
            set { SetProperty(ref _value.GainedPower, value, GainedPowerProperty); }
        }

        static readonly System.ComponentModel.PropertyChangedEventArgs SkillContentsProperty = new System.ComponentModel.PropertyChangedEventArgs("SkillContents");
        public ValiantLevelupSummaryContentModel[] SkillContents
        {
            get { return _value.SkillContents; }
            set { SetProperty(ref _value.SkillContents, value, SkillContentsProperty); }
        }
        
        /// <summary>
        /// The cast throws InvalidCastException on first read if the repository's learner is not an
        /// IValiantAbilityLearner.
        /// </summary>
        IValiantAbilityLearner Learner => (IValiantAbilityLearner)_abilityLearning.Learner;
        
        /// <summary>
        /// Evaluated again on each access, so it always gives the learner's current valiant rather
        /// than one cached at construction.
        /// </summary>
        INotifyItemChangedItem<Valiant> Valiant => Learner.Valiant;

        /// <summary>
        /// Yields one row per tree, in the repository's order: image and name come from the tree,
        /// available points from the current valiant, and gained points from the level entries of
        /// both valiants.
        /// </summary>
        IEnumerable<ValiantLevelupSummaryContentModel> ToSkillContentModels()
        {
            return _abilityLearning.Trees.Select(x =>
            {
                var valiant = Valiant.Item;
                // Takes the skill point of the level for this tree. An empty list gives the
                // default, which counts as zero below.
                var prevSkillPoint = _prevValiant.Master.LevelMasters.ElementAt(_prevValiant.Level - 1).SkillPoints.Where(s => s.Index == x.TreeId).FirstOrDefault();
                // ElementAt(Level - 1) puts level 1 at position 0; a level of 0, or one past the
                // list's end, throws.
                var skillPoint = valiant.Master.LevelMasters.ElementAt(valiant.Level - 1).SkillPoints.Where(s => s.Index == x.TreeId).FirstOrDefault();
                var availableValue = valiant.GetAvailableSkillPoint(x.TreeId);
                // Gained is the difference of the tree's two entries, e.g. 12 - 9 = 3; gained and
                // available are read per tree.
                return new ValiantLevelupSummaryContentModel(x.ImageId, x.Name, availableValue, (skillPoint != null ? skillPoint.Value : 0) - (prevSkillPoint != null ? prevSkillPoint.Value : 0));
            });
        }

        /// <summary>
        /// Source of the trees and the learner; set once in the constructor.
        /// </summary>
        AbilityLearningRepository _abilityLearning;

        /// <summary>
        /// The valiant at the previous level, read by ToSkillContentModels when the rows are built.
        /// </summary>
        Valiant _prevValiant;
    }
}
