/*
 * Adds a settable Name to CommonTangibleView and carries the IDramaFocusUI marker.
 */
using UnityEngine;
using WelneLio.UI.Controls;

namespace Belsavio
{
    public class CommonTangible : CommonTangibleView, IDramaFocusUI
    {
        #region InspectorProperties

        public string Name { get; set; }

        #endregion InspectorProperties
    }
}
