using UnityEngine;

namespace Belsavio {

	/// <summary>
	/// The effects of a UI graphic that can be switched on and off: the gradient is the Gradient component beside it.
	/// </summary>
	[RequireComponent(typeof(Gradient))]
	public class GraphicEffect : MonoBehaviour {
		public bool GradientEnabled {
			get { var gradient = GetComponent<Gradient>(); return gradient != null && gradient.enabled; }
			set { var gradient = GetComponent<Gradient>(); if (gradient != null) gradient.enabled = value; }
		}
	}
}
