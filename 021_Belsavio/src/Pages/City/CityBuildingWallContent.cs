/*
 * Displays one side of a city wall: the same building prefab is shown once as a front copy and
 * once as a back copy, chosen by the view model's IsFront. SetData checks the type, runs the base
 * SetData and then wires the loaded-building and press handlers into DataContextDisposables. Only
 * the front copy gets the overlay, hit-area presses and a position-based sort order. When the
 * front copy is pressed, it tints the back copy under the same parent so both halves react
 * together.
 */
namespace Belsavio.Pages.City
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using WelneLio;
    using WelneLio.UI.Controls;
    using UnityEngine;
    using UnityEngine.UI;
    using ModelBuildingWallContent = CityBuildingWallContentModel;

    [DataContextType(typeof(CityBuildingWallContentModel))]
    public class CityBuildingWallContent : CityBuildingContentBase, IDataContextType, IOrderableObject
    {
        public CityBuildingWallContent()
        {
        }

        public ModelBuildingWallContent ViewModel
        {
            get { return (ModelBuildingWallContent)this.DataContext; }
        }

        /// <summary>
        /// The back copy returns 0 so it sorts behind, while the front copy uses the position-based
        /// order from CityOrderableObject.
        /// </summary>
        float IOrderableObject.Order
        {
            get
            {
                if (this.ViewModel != null && this.ViewModel.IsFront)
                {
                    return this.GetOrder();
                }

                return 0f;
            }
        }

        Type IDataContextType.DataContextType
        {
            get { return typeof(ModelBuildingWallContent); }
        }

        private void OnDataInitializing(ModelBuildingWallContent data)
        {
            var isFront = data.IsFront;
            this._overlayGroup.gameObject.SetActive(isFront);

            this.DataContextDisposables.Add(this.BuildingObjectLoaded.Subscribe(x =>
            {
                this.OnBuildingLoaded(x, isFront);
            }));

            if (isFront)
            {
                this.DataContextDisposables.Add(this._hitAreaButton.Press.Subscribe(arg =>
                {
                    this.OnPress(arg);
                }));
            }
        }

        /// <summary>
        /// Looks among all wall contents under the same parent for one whose view model is the back
        /// side, and mirrors the pressed tint to it instantly.
        /// </summary>
        private void OnPress(PressEventPattern arg)
        {
            CityBuildingWallContent partner = this.transform.parent.GetComponentsInChildren<CityBuildingWallContent>()
                .Where(x => x.ViewModel != null).FirstOrDefault(x => !x.ViewModel.IsFront);
            if (partner != null)
            {
                partner.SetTransitionColor(arg.EventArgs.IsPressed, instant: true);
            }
        }

        /// <summary>
        /// Image objects whose names contain "Front" are shown only on the front copy, and those
        /// containing "Back" only on the back copy. A name that contains both follows the Back
        /// rule, because the back list is applied second. The back copy also hides a PostWar child
        /// when one is present.
        /// </summary>
        private void OnBuildingLoaded(GameObject buildingObject, bool isFront)
        {
            var images = buildingObject.GetComponentsInChildren<Image>(includeInactive: true);
            List<Image> fronts = images.Where(x => x.name.Contains("Front")).ToList();
            fronts.ForEach(x =>
            {
                x.gameObject.SetActive(isFront);
            });

            List<Image> backs = images.Where(x => x.name.Contains("Back")).ToList();
            backs.ForEach(x =>
            {
                x.gameObject.SetActive(!isFront);
            });

            if (!isFront)
            {
                Transform postWar = buildingObject.transform.FindChild("PostWar");
                if (postWar != null)
                {
                    postWar.gameObject.SetActive(false);
                }
            }
        }

        protected override void SetData(object source)
        {
            // Null data, or a destroyed Unity object (which compares equal to null), is ignored;
            // data of another type throws.
            if (source == null || this == null)
            {
                return;
            }

            ModelBuildingWallContent data = source as ModelBuildingWallContent;
            if (data == null)
            {
                throw new InvalidCastException(source.GetType().ToString() + " can't cast Belsavio.Pages.City.CityBuildingWallContentModel");
            }

            // base.SetData runs first; OnDataInitializing then works from the cast data rather
            // than from DataContext.
            base.SetData(source);

            this.SetData(data);
        }

        private void SetData(ModelBuildingWallContent data)
        {
            this.OnDataInitializing(data);
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);

            ModelBuildingWallContent value = this.DataContext as ModelBuildingWallContent;
            if (value == null)
            {
                return;
            }
        }

        protected override void SourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.SourcePropertyChanged(sender, e);

            ModelBuildingWallContent value = this.DataContext as ModelBuildingWallContent;
            if (value == null)
            {
                return;
            }
        }
    }
}
