/*
 * Shows one achievement row in a list: the name, the points, a weekly and an overall rank each
 * with an optional icon, and a background whose opacity alternates by row. Data arrives as an
 * AchievementContentModel through SetData, which pushes every field into the setters at once.
 * Later, SourcePropertyChanged re-pushes only the property named in a change event. The setters
 * are write-only and only touch the serialized UI references, so those must be assigned in the
 * inspector before any data is set.
 */
using System;
using System.Collections.Generic;
using I2.Loc;
using WelneLio;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Common.Achievement
{
    [DataContextType(typeof(AchievementContentModel))]
    public class AchievementContent : CommonView, IDataContextType
    {
        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _pointText;

        [SerializeField]
        private Image _weeklyRankIconImage;

        [SerializeField]
        private Text _weeklyRankText;

        [SerializeField]
        private Image _totalRankIconImage;

        [SerializeField]
        private Text _totalRankText;

        [SerializeField]
        private Image _backgroundImage;

        [SerializeField]
        private List<Sprite> _rankIconSprites;

        System.Type IDataContextType.DataContextType
        {
            get { return typeof(AchievementContentModel); }
        }
        [BindingProperty("Name")]
        public string Name
        {
            set { _nameText.text = value; }
        }
        [BindingProperty("Point")]
        public string Point
        {
            set { _pointText.text = value; }
        }
        [BindingProperty("WeeklyRank")]
        public int? WeeklyRank
        {
            set 
            { 
                // A missing rank shows as "-" and SetRankIcon hides the icon.
                _weeklyRankText.text = value.HasValue ? value.Value.ToString() : "-" ;
                SetRankIcon(_weeklyRankIconImage, value);
            }
        }
        [BindingProperty("TotalRank")]
        public int? TotalRank
        {
            set 
            { 
                _totalRankText.text = value.HasValue ? value.Value.ToString() : "-" ;
                SetRankIcon(_totalRankIconImage, value);
            }
        }
        [BindingProperty("Index")]
        public int Index
        {
            set
            {
                // Even rows get a half-transparent background and odd rows a fully transparent
                // one, giving stripes. Index 0 sets alpha to 0.5 and Index 1 sets it to 0. Only
                // alpha changes, so the colour set in the inspector is kept.
                var color = _backgroundImage.color;
                color.a = value % 2 == 0 ? 0.5f : 0f;
                _backgroundImage.color = color;
            }
        }

        /// <summary>
        /// A rank from 1 up to the sprite count uses the sprite at rank minus one. A rank beyond
        /// the sprite count, or no rank, hides the icon. With three sprites, rank 2 shows sprite
        /// index 1 and rank 5 hides the image.
        /// </summary>
        private void SetRankIcon(Image image, int? rank)
        {
            if (rank.HasValue && rank.Value <= _rankIconSprites.Count)
            {
                image.gameObject.SetActive(true);
                image.sprite = _rankIconSprites[rank.Value - 1];
            }
            else
            {
                image.gameObject.SetActive(false);
            }
        }
        
        public AchievementContentModel ViewModel => (AchievementContentModel)DataContext;
        protected override void SetData(object source)
        {
            // In Unity a destroyed component compares equal to null, so this also skips views torn
            // down before the data arrives. A model of any other type throws instead.
            if (source == null || this == null) return;
            var data = source as AchievementContentModel;
            if (data == null)
                throw new InvalidCastException($"{source.GetType()} can't cast Belsavio.Common.Achievement.AchievementContentModel");
            base.SetData(source);
            SetData(data);
        }
        private void SetData(AchievementContentModel data)
        {
            Name = data.Name;
            Point = data.Point;
            WeeklyRank = data.WeeklyRank;
            TotalRank = data.TotalRank;
            Index = data.Index;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            var vm = DataContext as AchievementContentModel;
            if (vm == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            var vm = DataContext as AchievementContentModel;
            if (vm == null)
            {
                return;
            }

            // Each name must match the model's property name exactly; a change to a name not
            // listed here leaves the row as it is.
            if (e.PropertyName == "Name")
            {
                this.Name = vm.Name;
            }
            if (e.PropertyName == "Point")
            {
                this.Point = vm.Point;
            }
            if (e.PropertyName == "WeeklyRank")
            {
                this.WeeklyRank = vm.WeeklyRank;
            }
            if (e.PropertyName == "TotalRank")
            {
                this.TotalRank = vm.TotalRank;
            }
            if (e.PropertyName == "Index")
            {
                this.Index = vm.Index;
            }

        }
    }
}
