/*
 * A fixed city object whose sort weight is the _order value set in the inspector, combined with
 * its position by CityOrderableObject.
 */
namespace Belsavio.Pages.City
{
    using System;
    using WelneLio.UI.Controls;
    using UnityEngine;

    [Serializable]
    public class CityObjectContent : CityOrderableObject
    {
        [SerializeField]
        private float _order;

        public CityObjectContent()
        {
        }
        
        protected override float FixedOrder
        {
            get { return this._order; }
        }
    }
}
