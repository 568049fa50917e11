/*
 * Adds nothing to UniformGridLayoutGroup; it only gives that layout its own type name.
 */
using WelneLio;
using Belsavio;
using Belsavio.DataModels;
using WelneLio.UI.Controls;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavio.Controls {
  public class DesignatedGridLayoutGroup : UniformGridLayoutGroup {
  }
}
